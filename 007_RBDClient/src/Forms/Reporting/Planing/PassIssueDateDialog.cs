/*
 * Modal dialog that collects a stage, an exam date and a notice issue date, and serves as the
 * IPassIssueDate view for the presenter. Picks in the exam date selector update the stage and date
 * string kept here. OK checks these in order and, only when all pass, raises OnExecute and then
 * sets DialogResult.OK, so subscribers run while the dialog is still open.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Forms.FormCommon;
using DevExpress.XtraEditors;
using RBD.Resources;
using RBD.Client.MVP;
using RBD.Client.Forms.Reporting.Planing.MVP;

namespace RBD.Client.Forms.Reporting.Planing
{
   public partial class PassIssueDateDialog : RbdForm, IPassIssueDate
   {
      private string _selectedExamDate;

      public PassIssueDateDialog()
      {
         InitializeComponent();
         examDateSelector.Init(false);
         // The selector reports picks through this callback. The wave and exam date are copied
         // here because validation reads these copies, not the selector.
         examDateSelector.OnSelect += () =>
             {
                 SelectedWave = examDateSelector.SelectedWave;
                 _selectedExamDate = examDateSelector.SelectedExamDate;
             };
      }

      #region IPassIssueDate Members

      public DateTime? IssueDate
      {
         get { return (DateTime?)issueDateEdit.EditValue; }
         set { issueDateEdit.EditValue = value; }
      }

      public int[] ExamIds
      {
         get { return examDateSelector.GetExamIds(); }
      }

      public int? SelectedWave { get; set; }

      private bool ValidateParams()
      {
          if (!SelectedWave.HasValue)
          {
              XtraMessageBox.Show(this, "Выберите этап", "Информация", MessageBoxButtons.OK,
                                  MessageBoxIcon.Information);
              return false;
          }
          if (string.IsNullOrEmpty(_selectedExamDate))
          {
              XtraMessageBox.Show(this, "Выберите дату экзаменов", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
              return false;
          }
          if (IssueDate == null)
          {
            XtraMessageBox.Show(this, "Выберите дату выдачи уведомления", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
          }
          // The exam date arrives as a string and is parsed with the current culture's rules.
          var examDate = Convert.ToDateTime(_selectedExamDate);
          // An issue date on the exam day itself passes; only a later one is refused.
          if (IssueDate > examDate)
          {
              XtraMessageBox.Show(this, "Дата выдачи не может быть больше даты экзамена", "Информация", MessageBoxButtons.OK,
                                  MessageBoxIcon.Information);
              return false;
          }
          return true;
      }

      #endregion

      public event EventHandler OnExecute;

      private void okSimpleButton_Click(object sender, EventArgs e)
      {
         if (ValidateParams())
         {
            if (OnExecute != null)
            {
               OnExecute(this, EventArgs.Empty);
            }
            this.DialogResult = DialogResult.OK;
         }
      }

      private void cancelSimpleButton_Click(object sender, EventArgs e)
      {
         // Closes the dialog without raising OnExecute, so nothing is saved.
         this.DialogResult = DialogResult.Cancel;
      }
   }
}
