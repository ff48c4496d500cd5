using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum GiaForm
    {
        // The plain written form, the exam filter's default (called None there) and default(GiaForm): the
        // calculations that take no form from the filter count the written form.
        [Description("Письменная")]
        Written = 0,
        [Description("Письменная и устная")]
        StandardAndVoice = 25,
        [Description("Устная")]
        Verbal = 27,
    }
}
