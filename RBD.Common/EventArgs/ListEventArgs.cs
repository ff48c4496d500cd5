using System.Collections.Generic;

namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Событие: изменён список сущностей типа T.
    /// </summary>
    public class ListEventArgs<T> : CustomEventArgs<IList<T>>
    {
        public ListEventArgs()
        {
        }

        public ListEventArgs(IList<T> list)
            : base(list)
        {
        }
    }
}
