/*
 * Connects the presenter to an exam-date view. The constructor subscribes to the view's events,
 * sets the wave to Main and loads that wave's dates. Each later wave change rebuilds the list.
 * Each subject from DatSubjects.FindAll becomes a SubjectDatesEntity tagged with the wave number,
 * and the list goes to View.SetDates. Combo filter changes hand the previous selection to
 * ClearSelectedExamDate before setting a new one. The single-select subclass also clears checked
 * dates on every exam-date change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class ExamDateMainControlPresenter : Presenter<ExamDateMainControl2, ExamDateMainControl2>
    {
        public ExamDateMainControlPresenter(Type form) : base(form)
        {
            View.OnWaveChange += ViewWaveChage;
            View.OnExamDateChange += ViewExamDateChange;
            View.OnMainDateFilterChange += ViewMainDateFilterChange;
            View.OnSecondDateFilterChange += ViewSecondDateFilterChange;
            View.OnClearButtonClick += ViewClearButtonClick;
            View.OnSelectButtonClick += ViewSelectButtonClick;
            View.OnCancelButtonClick += ViewCancelButtonClick;
            View.OnShowButtonClick += ViewShowButtonClick;
            // The view's wave and the first loaded list both start on Main.
            View.Wave = ExamWave.Main;
            ReloadExalDate(ExamWave.Main);
        }

       
        private void ViewWaveChage(object sender, EventArgs e)
        {
            
            ReloadExalDate(View.Wave);
        }

        private void ReloadExalDate(ExamWave wave)
        {

            List<SubjectDatesEntity> examDate =
                DatSubjects.FindAll()
                    .Select(p => new SubjectDatesEntity(p.SubjectCode, p.SubjectCodeName, (int) wave))
                    .ToList();
            View.SetDates(examDate);
        }

        private void ViewMainDateFilterChange(object sender, EventArgs e)
        {
            // The current selection is handed to ClearSelectedExamDate before it is replaced.
            View.ClearSelectedExamDate = View.SelectExamDate;

            var combo = (DevExpress.XtraEditors.ComboBoxEdit)sender;

            // A null EditValue leaves the selection as it was. Otherwise its text is parsed into a
            // one-element date array.
            if (combo.EditValue != null)
                View.SelectExamDate = new DateTime[] {DateTime.Parse(combo.EditValue.ToString())};


        }

        private void ViewSecondDateFilterChange(object sender, EventArgs e)

        {
            View.ClearSelectedExamDate = View.SelectExamDate;
            var combo = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            if (combo.EditValue != null)
                View.SelectExamDate = new DateTime[] { DateTime.Parse(combo.EditValue.ToString()) };


        }

        private void ViewClearButtonClick(object sender, EventArgs e)
        {
            // The current checked dates go to ClearCheckedExamDate, and then both filter combos
            // are emptied.
            View.ClearCheckedExamDate = View.CheckedExamDate;
            View.MainComboValue = null;
            View.SecondComboValue = null;
        }

        private void ViewSelectButtonClick(object sender, EventArgs e)
        {
        }

        private void ViewShowButtonClick(object sender, EventArgs e)
        {

        }

        private void ViewCancelButtonClick(object sender, EventArgs e)
        {
            
        }

        private void ViewExamDateChange(object sender, EventArgs e)
        {
        }

    }

    public class ExamDateMainControlPresenterSingleSelect : ExamDateMainControlPresenter
    {
        /// <summary>
        /// Adds its own OnExamDateChange handler next to the base one, so each exam-date change
        /// hands the checked dates to ClearCheckedExamDate.
        /// </summary>
        public ExamDateMainControlPresenterSingleSelect(Type form) : base(form)
        {
            View.OnExamDateChange += ViewExamDateChange;
        }

      

        private void ViewExamDateChange(object sender, EventArgs e)
        {
            View.ClearCheckedExamDate = View.CheckedExamDate;
        }
    }
}
