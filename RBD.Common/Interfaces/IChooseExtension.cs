namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Строка, которую можно отметить флажком «Выбрать».
    /// </summary>
    public interface IChooseExtension
    {
        bool Choose { get; set; }
    }
}
