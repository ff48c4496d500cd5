/*
 * Event data whose one flag, false by default, lets a handler report whether something is valid.
 */
using System;

namespace RBD.Client.Forms.Dialogs.Export
{
    public class ValidateEventArgs : EventArgs
    {
        private bool _isValid;

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }
    }
}
