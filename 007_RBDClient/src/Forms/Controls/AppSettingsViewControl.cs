/*
 * Shows print and chemistry-exam settings and exposes them as IAppSettingsView properties. The
 * save button raises OnSave, and a chemistry choice change raises OnChemicalLabControlChanging so
 * a listener can cancel it. The pool size spinner is tied to the pool checkbox: it is enabled only
 * while the box is checked, and it resets to 1 when the box is cleared.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP;

namespace RBD.Client.Forms.Controls
{
    public partial class AppSettingsViewControl : UserControlBase, IAppSettingsView
    {

        bool _newMachineReportGenerator;
        public bool NewMachineReportGenerator { get => _newMachineReportGenerator; set => _newMachineReportGenerator = value; }

        public AppSettingsViewControl()
        {
            InitializeComponent();
            // Sets the starting state here because the CheckedChanged handler runs only on later
            // changes.
            this.seCntrintPull.Enabled =chPrint2Pull.Checked ;

            chekPrintDuplex.Visible = !Key.IsSchool;
        }

        /// <summary>
        /// Inverted: true means the duplex check box is cleared.
        /// </summary>
        public bool NotDuplexPrintCheck
        {
            set { chekPrintDuplex.Checked = !value; }
            get { return !chekPrintDuplex.Checked; }
        }

        public bool СhemicalLabControl
        {
            set { chemicalLabControlRadioGroup.EditValue = value; }
            get { return (bool)chemicalLabControlRadioGroup.EditValue; }
        }

        public event EventHandler OnSave;

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (OnSave != null)
                OnSave(this, EventArgs.Empty);
        }

        public event System.ComponentModel.CancelEventHandler OnChemicalLabControlChanging;

        private void chemicalLabControlRadioGroup_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Pressing Ctrl+Alt together skips the event, so the change goes through unasked.
            if (ModifierKeys == (Keys.Control | Keys.Alt))
                return;

            if (this.OnChemicalLabControlChanging != null)
            {
                var confirm = new System.ComponentModel.CancelEventArgs();
                this.OnChemicalLabControlChanging(this, confirm);
                // Copying Cancel back lets any subscriber veto the new radio value.
                e.Cancel = confirm.Cancel;
            }
        }

        public void ChemicalLabControlVisisble(bool visible)
        {
            groupControl2.Visible = visible;
        }

        public void OpusPrintSettingsVisisble(bool visible)
        {
            groupControl1.Visible = visible;
        }

        public void ChemicalLabControlEnabled(bool enabled)
        {
            chemicalLabControlRadioGroup.Properties.ReadOnly = !enabled;
            // Turning editing off also hides the save button.
            saveSimpleButton.Visible = enabled;
        }

        private void chPrint2Pull_CheckedChanged(object sender, EventArgs e)
        {
            this.seCntrintPull.Enabled = chPrint2Pull.Checked;
            // Clearing the box forces 1, so ValuePrintPull then reads 1.
            if (!chPrint2Pull.Checked)
                this.seCntrintPull.Value = 1;
        }

        public int ValuePrintPull
        {
            get { return (int)seCntrintPull.Value; }
            set
            {
                seCntrintPull.Value = value;
                // The value is set first and the checkbox follows it. For example, 3 checks the
                // box, and 1 clears it, which runs CheckedChanged, disables the spinner and writes
                // 1 again.
                chPrint2Pull.Checked = value > 1;
            }
        }
    }
}
