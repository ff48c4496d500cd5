/*
 * Cancelable event arguments built on CancelEventArgs. The parameterless constructor starts with
 * Cancel false, the other sets its initial value, and handlers may set Cancel to true.
 */
using System.ComponentModel;

namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы отменяемого события (Cancel).
    /// </summary>
    public class CancelHandler : CancelEventArgs
    {
        public CancelHandler()
        {
        }

        public CancelHandler(bool cancel)
            : base(cancel)
        {
        }
    }
}
