/*
 * Shows modal message boxes and dialogs owned by one control, and passes every message text
 * through GiaTextCorrector.Correct first. The info, warning, error and scroll-message methods
 * return nothing and go through InvokeEventHandler, which posts them asynchronously when the
 * caller is off the owner's UI thread. The confirm and yes/no/cancel methods call XtraMessageBox
 * directly on the calling thread so that they can return the user's choice. ShowScrollDialog
 * always uses a blocking Invoke, so its result is known before it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs;
using RBD.Client.MVP;

namespace RBD.Client.Forms.FormCommon
{
    public class RbdMessageService
    {
        /// <summary>
        /// Owner of every box shown, and the control whose thread the handlers are marshalled to.
        /// </summary>
        private readonly Control _owner;

        public RbdMessageService(Control owner)
        {
            _owner = owner;
        }

        public void ShowInfoMessage(string message, string caption)
        {
            EventHandler handler = delegate {
                                          XtraMessageBox.Show(_owner,
                                                              GiaTextCorrector.Correct(message),
                                                              caption,
                                                              MessageBoxButtons.OK,
                                                              MessageBoxIcon.Information);};

            InvokeEventHandler(handler);
            
        }

        public void ShowWarningMessage(string message, string caption)
        {
            EventHandler handler = delegate
            {
                XtraMessageBox.Show(_owner,
                                    GiaTextCorrector.Correct(message),
                                    caption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
            };

            InvokeEventHandler(handler);
           
        }

        public void ShowErrorMessage(string message, string caption)
        {
            EventHandler handler = delegate
            {
                XtraMessageBox.Show(_owner,
                                    GiaTextCorrector.Correct(message),
                                    caption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Stop);
            };

            InvokeEventHandler(handler);

            
        }

        /// <summary>
        /// Returns true only for OK; Cancel or closing the box gives false.
        /// </summary>
        public bool ShowConfirmMessage(string message, string caption)
        {
            return XtraMessageBox.Show(_owner,
                                       GiaTextCorrector.Correct(message),
                                       caption,
                                       MessageBoxButtons.OKCancel,
                                       MessageBoxIcon.Question) ==
                   DialogResult.OK;
        }

        public bool ShowConfirmYesNoMessage(string message, string caption)
        {
            return XtraMessageBox.Show(_owner,
                                       GiaTextCorrector.Correct(message),
                                       caption,
                                       MessageBoxButtons.YesNo,
                                       MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// The cast maps the DialogResult value by its number, so RbdDialogResult has to keep the
        /// same numeric values.
        /// </summary>
        public RbdDialogResult ShowYesNoCancelDialog(string message, string caption)
        {
            return (RbdDialogResult) XtraMessageBox.Show(_owner,
                                                         GiaTextCorrector.Correct(message),
                                                         caption,
                                                         MessageBoxButtons.YesNoCancel,
                                                         MessageBoxIcon.Question);
        }

        /// <summary>
        /// The result is captured by the closure. Invoke blocks until the dialog closes, so res is
        /// set before it is returned. If Invoke does not run the delegate, res stays None.
        /// </summary>
        public RbdDialogResult ShowScrollDialog(string header, IEnumerable<string> list, string caption)
        {
            RbdDialogResult res = RbdDialogResult.None;
            EventHandler handler = delegate
             {
                 var msg = new ScrollListMessage(header, list.ToArray(), caption);
                 
                 res = (RbdDialogResult) msg.ShowDialog(_owner);
            };

            _owner.Invoke(handler);

            return res;

        }

	    /// <summary>
	    /// The list is enumerated by ToArray inside the delegate. When the call is posted with
	    /// BeginInvoke, this happens later on the UI thread, not when this method is called.
	    /// </summary>
	    public void ShowScrollMessage(string header, IEnumerable<string> list, string caption)
	    {
			EventHandler handler = delegate
            {
                var msg = new ScrollListMessage(header, list.ToArray(), caption, true);
                 
	        	msg.ShowDialog(_owner);
			};

			InvokeEventHandler(handler);
    	}

	    /// <summary>
	    /// From a worker thread, BeginInvoke queues the handler and returns at once, so the caller
	    /// does not wait for the box to close. On the UI thread, Invoke runs it synchronously.
	    /// </summary>
	    private void InvokeEventHandler(EventHandler handler)
        {
            if(_owner.InvokeRequired)
            {
                _owner.BeginInvoke(handler);
            }
            else
            {
                _owner.Invoke(handler); 
            }     
        }
    }
}
