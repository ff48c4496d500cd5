namespace RBD.Common.Interfaces
{
    /// <summary>
    /// Признак презентера, данные которого зависят от региона.
    /// </summary>
    public interface IRegionDependesPresenter
    {
    }
}
