/*
 * Shows a row of toggle buttons, one per exam-type flag stored as a number in each button's Tag,
 * and makes them act like a radio group. Initialize shows only the buttons whose flag is in the
 * given set. If none of those is checked, it selects the one with the lowest tag, or 0 when none
 * match. Clicking a button checks it alone and publishes its value through CurrentValue and
 * OnGiaChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.ParticipantControls
{
    public partial class ParticipantExamsTypeChangerControl : XtraUserControl
    {
        public ParticipantExamsTypeChangerControl()
        {
            this.InitializeComponent();
        }

        public void Initialize(Gia giaFlags)
        {
            foreach (var button in this.buttonsPanel.Controls.OfType<CheckButton>())
            {
                // A Tag of "4" becomes flag 4, and the button shows only if giaFlags contains that
                // flag.
                button.Visible = giaFlags.ContainsFlag((Gia)Convert.ToInt32(button.Tag));
            }
            //В случае если ни одна из доступных кнопок выбора вида экзаменов не нажата, следует установить подразумеваемое значение

            if (!this.buttonsPanel.Controls.OfType<CheckButton>().Where(x => giaFlags.ContainsFlag((Gia)Convert.ToInt32(x.Tag))).Any(x => x.Checked))
            {
                //найти первую доступную кнопку
                var button = this.buttonsPanel.Controls.OfType<CheckButton>().OrderBy(x => Convert.ToInt32(x.Tag)).FirstOrDefault(x => giaFlags.ContainsFlag((Gia)Convert.ToInt32(x.Tag)));
                // If the flags hold 2 and 4, ordering by tag picks the "2" button, so CurrentValue
                // becomes 2.
                if (button != null)
                {
                    this.CheckButtonCheckedChanged(button, EventArgs.Empty);
                }
                else
                {
                    // With no matching button the value falls back to 0, and the event fires only
                    // if the value was nonzero before.
                    this.SetNewValue(0);
                }
            }
        }

        private void SetNewValue(Gia newValue)
        {
            // The event fires only on a real change, so clicking the already selected button
            // raises nothing.
            if (this.CurrentValue != newValue)
            {
                this.CurrentValue = newValue;
                if (this.OnGiaChanged != null)
                {
                    this.OnGiaChanged(this, new GiaEventArgs(this.CurrentValue));
                }
            }
        }

        public Gia CurrentValue { get; private set; }

        private void CheckButtonCheckedChanged(object sender, EventArgs e)
        {
            this.CheckButtonCheckedChanged(Convert.ToInt32(((CheckButton)sender).Tag));
        }

        private void CheckButtonCheckedChanged(int giaValue)
        {
            foreach (
                var checkButton in
                    this.buttonsPanel.Controls.OfType<CheckButton>())
            {
                // Detaching keeps the Checked assignment from re-entering this handler for every
                // button. Removing an unattached handler does nothing, so after the first call
                // every button ends up subscribed.
                checkButton.CheckedChanged -= CheckButtonCheckedChanged;
                checkButton.Checked = Convert.ToInt32(checkButton.Tag) == giaValue;
                checkButton.CheckedChanged += CheckButtonCheckedChanged;
            }
            Gia tempValue = (Gia)giaValue;

            SetNewValue(tempValue);

        }

        public event EventHandler<GiaEventArgs> OnGiaChanged;

        public string ParticipantExamDecisionsText
        {
            get { return this.participantExamDecisionsLabelControl.Text; }
            // Setting the text also reveals the label and colours it red.
            set
            {
                this.participantExamDecisionsLabelControl.Visible = true;
                this.participantExamDecisionsLabelControl.Text = value;
                this.participantExamDecisionsLabelControl.ForeColor = System.Drawing.Color.Red;
            }
        }
    }

    public class GiaEventArgs : EventArgs
    {
        public GiaEventArgs(Gia giaType)
        {
            this.Gia = giaType;
        }

        public Gia Gia { get; private set; }
    }
}
