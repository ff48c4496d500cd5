/*
 * Defines the view side of an export dialog: a presenter writes captions and progress through
 * set-only properties, reads Path and ParentForm, and reacts to OnCreate.
 */
using RBD.Client.MVP;
using System;
using System.Windows.Forms;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public interface IDistributiveView : IView
    {
        string TitleText
        {
            set;
        }

        string ButtonOKText
        {
            set;
        }

        string ButtonCancelText
        {
            set;
        }

        string LabelInfoText
        {
            set;
        }

        /// <summary>
        /// Path and ParentForm can only be read by callers, while every text and progress member
        /// can only be written.
        /// </summary>
        string Path
        {
            get;
        }

        Form ParentForm
        {
            get;
        }

        int SetProgress
        {
            set;
        }

        string SetProgressInfoText
        {
            set;
        }

        void DisableControls(bool disable);

        event EventHandler OnCreate;

        void ShowMessageBox(string message);
    }
}
