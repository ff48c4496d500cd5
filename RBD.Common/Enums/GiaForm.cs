using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum GiaForm
    {
        // The plain written form, the exam filter's default (called None there) and default(GiaForm): the
        // calculations that take no form from the filter count the written form.
        [Description("Письменная")]
        Written = 0,
        Arr = 1,
        Basic = 2,
        ByPaper = 3,
        Cbd = 4,
        ComputerBased = 5,
        CPEh = 6,
        CPEhWithEGE = 7,
        Ege = 8,
        ExamBackUp = 10,
        FirstPeriod = 13,
        General = 14,
        GiaPaperForm = 15,
        Gve = 16,
        Lab = 17,
        Mix = 18,
        Mixed = 19,
        MixedLingvo = 20,
        Offline = 21,
        OK = 23,
        OneVoiceDay = 24,
        [Description("Письменная и устная")]
        StandardAndVoice = 25,
        Theoretical = 26,
        [Description("Устная")]
        Verbal = 27,
        VerbalPrepare = 28,
        WrittenAndVoiceOnOneDay = 31,
        WrittenPreparation = 32,
        ШкольныйОтбор = 33
    }
}
