using System;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Log viewer that reads from the database or from a file, with a separate decrypt action.
    /// </summary>
    public interface IUserActionLogView : IShowMessage, IView
    {
        event EventHandler OnLoadFromDb;
        /// <summary>
        /// The image index chooses the row icon.
        /// </summary>
        void AddRow(object value, int imageIndex);
        String FileName { get; } // выбранный для чтения файл лога
        String SaveFileName { get; } // файл для сохранения выбранного лога

        event EventHandler OnOpenFile;
        event EventHandler OnDecryptFile;
        void Clear();
    }
}
