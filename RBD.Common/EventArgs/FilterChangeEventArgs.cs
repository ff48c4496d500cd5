namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Событие: изменён фильтр.
    /// </summary>
    public class FilterChangeEventArgs : System.EventArgs
    {
    }
}
