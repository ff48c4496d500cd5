namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Событие: изменена сущность типа T.
    /// </summary>
    public class EntityChangeEventArgs<T> : CustomEventArgs<T>
    {
        public EntityChangeEventArgs()
        {
        }

        public EntityChangeEventArgs(T entity)
            : base(entity)
        {
        }
    }
}
