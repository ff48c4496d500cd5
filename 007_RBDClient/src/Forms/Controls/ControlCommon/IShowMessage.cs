/*
 * Message-box contract for views, with overloads with and without a caption, and its own
 * RbdDialogResult enum for the three-way dialog.
 */
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public interface IShowMessage
    {
        void ShowWarningMessage(string message);
        void ShowWarningMessage(string message, string caption);
        void ShowInfoMessage(string message);
        void ShowInfoMessage(string message, string caption);
        /// <summary>
        /// Confirm calls return only a bool, so the three-way dialog alone tells cancel apart from
        /// no.
        /// </summary>
        bool ShowConfirmMessage(string message);
        bool ShowConfirmMessage(string message, string caption);
        bool ShowConfirmYesNoMessage(string message, string caption);
        void ShowErrorMessage(string message, string caption);
        void ShowErrorMessage(string message);
        RbdDialogResult ShowYesNoCancelDialog(string message, string caption);
    }

    public enum RbdDialogResult
    {
        /// <summary>
        /// Implicit values 0 to 7 with None first, so a default RbdDialogResult is None.
        /// </summary>
        None,
        Ok,
        Cancel,
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }
}
