/*
 * Modal dialog that collects an exam stage, an exam date and a notice issue date, checks them,
 * raises OnExecute for a listener and then closes with OK. The exam date selector control supplies
 * the stage and the date string through its OnSelect callback, and ExamIds is read from that
 * control each time it is requested. Cancel closes the dialog without raising the event.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.Controls.Reporting;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Reporting.Planing
{
    public partial class OpusPassIssueDateDialog : Forms.FormCommon.RbdForm, IPassIssueDate
    {
        string _selectedExamDate;

        public OpusPassIssueDateDialog()
        {
            InitializeComponent();
            examDateSelector.Init(false);
            // Both values are copied each time the selector fires, so they stay null until the
            // first selection and after that follow the latest pick.
            examDateSelector.OnSelect += () =>
            {
                SelectedWave = examDateSelector.SelectedWave;
                _selectedExamDate = examDateSelector.SelectedExamDate;
            };
        }

        public DateTime? IssueDate
        {
            // An empty editor gives null, and ValidateParams rejects it.
            get { return (DateTime?)issueDateEdit.EditValue; }
            set { issueDateEdit.EditValue = value; }
        }

        public int[] ExamIds
        {
            get
            {
                return examDateSelector.GetExamIds();
            }
        }

        public int? SelectedWave
        {
            get; set;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. Each failure shows an
        /// informational message and returns false, which leaves the dialog open.
        /// </summary>
        private bool ValidateParams()
        {
            if (!SelectedWave.HasValue)
            {
                XtraMessageBox.Show(this, "Выберите этап", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (string.IsNullOrEmpty(_selectedExamDate))
            {
                XtraMessageBox.Show(this, "Выберите дату проведения", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (IssueDate == null)
            {
                XtraMessageBox.Show(this, "Выберите дату выдачи уведомления", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            DateTime examDate = Convert.ToDateTime(_selectedExamDate);
            // The issue date may equal the exam date but not come after it, so an issue date one
            // day later than the exam date is rejected.
            if (IssueDate > examDate)
            {
                XtraMessageBox.Show(this, "Дата выдачи не может быть больше даты проведения", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        public event EventHandler OnExecute;
        private void okSimpleButton_Click(object sender, EventArgs e)
        {
            if (ValidateParams())
            {
                if (OnExecute != null)
                {
                    // Subscribers run before DialogResult is set, so they can still read
                    // IssueDate, ExamIds and SelectedWave while the form is open.
                    OnExecute(this, EventArgs.Empty);
                }
                DialogResult = DialogResult.OK;
            }
        }

        private void cancelSimpleButton_Click(object sender, EventArgs e)
        {
            // Closes the modal dialog without raising OnExecute.
            DialogResult = DialogResult.Cancel;
        }
    }
}
