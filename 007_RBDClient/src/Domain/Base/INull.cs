namespace RBD.Client.Domain.Base
{
    /// <summary>
    /// Метка нулевого объекта (NullObject) сущности
    /// </summary>
    public interface INull
    {
    }
}
