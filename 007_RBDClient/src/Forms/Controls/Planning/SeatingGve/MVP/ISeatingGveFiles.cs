/*
 * File-list view with a grid of SeatingGveFileEntity rows. Its delete, download and upload events
 * carry the file or a string. It also offers confirm and warning dialogs, a caption and a
 * size-limit message.
 */
using System;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.SeatingGve.MVP
{
    public interface ISeatingGveFiles : IView
    {
        GridController<SeatingGveFileEntity> GridController { get; }
        event Action<SeatingGveFileEntity> OnDelete;
        event Action<SeatingGveFileEntity, string> OnDownLoad;
        event Action<string> OnUploadFile;
        bool ShowConfirmMessage(string message);
        void ShowWarningMessage(string message);
        void SetCaption(string caption);
        string MaxFileSizeMessage { get; set; }
    }
}
