using System;
using System.Windows.Forms;

namespace RBD.Client.Forms
{
    /// <summary>
    /// Курсор ожидания на время блока using: при создании ставит Cursors.WaitCursor,
    /// при освобождении возвращает прежний курсор.
    /// </summary>
    public class WaitCursor : IDisposable
    {
        private readonly Cursor _previous;
        private bool _disposed;

        public WaitCursor()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Cursor.Current = _previous;
        }
    }
}
