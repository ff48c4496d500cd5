/*
 * Offers two outcomes for the selected participants, allowed and not allowed. Each is a button
 * that only raises its event, OnGiaAllowed or OnGiaNotAllowed, for a presenter to act on. Neither
 * button closes the dialog, so several clicks are possible; Close or Escape ends it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    /// <summary>
    /// Массовая установка допуска к ГИА выбранных участников.
    /// </summary>
    public class ParticipantMassGiaAllowedDialog : RbdForm, IParticipantMassGiaAllowed
    {
        public event EventHandler OnGiaAllowed;
        public event EventHandler OnGiaNotAllowed;

        public ParticipantMassGiaAllowedDialog()
        {
            Text = "Допуск к ГИА";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(400, 110);

            var text = new Label { Text = "Установить выбранным участникам допуск к ГИА:", Dock = DockStyle.Fill, Padding = new Padding(8) };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            var close = new Button { Text = "Закрыть", AutoSize = true, DialogResult = DialogResult.Cancel };
            var notAllowed = new Button { Text = "Не допущен", AutoSize = true };
            var allowed = new Button { Text = "Допущен", AutoSize = true };
            // A click does nothing when no handler is attached to the matching event.
            allowed.Click += (s, e) => { if (OnGiaAllowed != null) OnGiaAllowed(this, EventArgs.Empty); };
            notAllowed.Click += (s, e) => { if (OnGiaNotAllowed != null) OnGiaNotAllowed(this, EventArgs.Empty); };
            // The buttons are added right to left, so Close sits at the right edge and the allowed
            // button at the left.
            buttons.Controls.AddRange(new Control[] { close, notAllowed, allowed });
            Controls.Add(text);
            Controls.Add(buttons);
            CancelButton = close;
        }
    }
}
