namespace RBD.Common.Attributes
{
    /// <summary>
    /// Форма ГВЭ для всех предметов, кроме русского языка.
    /// </summary>
    public class CommonGveFormatAttribute : GveFormatAttribute
    {
        public CommonGveFormatAttribute(int orderBy)
            : base(orderBy)
        {
        }
    }
}
