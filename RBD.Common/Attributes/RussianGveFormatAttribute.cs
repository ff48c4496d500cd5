namespace RBD.Common.Attributes
{
    /// <summary>
    /// Форма ГВЭ по русскому языку.
    /// </summary>
    public class RussianGveFormatAttribute : GveFormatAttribute
    {
        public RussianGveFormatAttribute(int orderBy)
            : base(orderBy)
        {
        }
    }
}
