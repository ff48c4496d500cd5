/*
 * One grouped name/value report row. ParamValue is an object, so readers must cast it back to the
 * type that was stored.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class ExamPreparationItem
    {
        public int NeedSplit { get; set; }

        public int GroupId { get; set; }

        public int OrderField { get; set; }

        public string GroupName { get; set; }

        public string ParamName { get; set; }

        public object ParamValue { get; set; }
    }
}
