/*
 * Shows one exam type's participant results for a government or school as a read-only paged list.
 * The constructor fixes the exam type, builds the data executor, sets up the grid columns for that
 * type and attaches a detail presenter. The detail's view depends on whether the type is Opus.
 * Selecting a stored row reloads that detail by the row's id. ReInitialize and ClearFilter each
 * build a fresh executor for the kept scope and return to the first page. Every edit hook refuses.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.MVP.AnswersExecutor;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Постраничный список результатов участников МСУ/ОО по одному виду экзаменов (вид задаётся
    /// при создании и определяет столбцы таблицы); под списком — детализация выбранного
    /// результата (для сочинения — своя).
    /// </summary>
    public class ParticipantsAnswerPresenter : PresenterSborPager<IParticipantAnswers, UserControlBase, ParticipantAnswerMain>
    {
        /// <summary>
        /// The scope ids are kept so that ClearFilter can rebuild the executor for the same
        /// government and school.
        /// </summary>
        private Guid? _governmentId;
        private Guid? _schoolId;
        private ParticipantsAnswersDetailPresenter _detail;

        public TestTypeCode TestTypeCode { get; private set; }

        public ParticipantsAnswerPresenter(Type form, Guid? governmentId, Guid? schoolId, TestTypeCode testTypeCode)
            : base(form)
        {
            _governmentId = governmentId;
            _schoolId = schoolId;
            TestTypeCode = testTypeCode;
            Executor = new AnswersStandart(governmentId, schoolId, testTypeCode);
            View.SetupGridControl(testTypeCode);
            // Opus results get ParticipantAnswersDetailOpus and every other type gets
            // ParticipantAnswersDetail. TestTypeCode has a private setter and is set only here, so
            // the choice holds for the presenter's life.
            _detail = new ParticipantsAnswersDetailPresenter(testTypeCode == TestTypeCode.Opus
                ? typeof(ParticipantAnswersDetailOpus)
                : typeof(ParticipantAnswersDetail));
            View.SetDetailControl(_detail.CurrentView);
        }

        public void ReInitialize(Guid? governmentId, Guid? schoolId)
        {
            _governmentId = governmentId;
            _schoolId = schoolId;
            // Only the scope changes; the exam type, and with it the grid's columns and detail
            // view, stays the same. The search button is hidden because the list has no search of
            // its own.
            Executor = new AnswersStandart(governmentId, schoolId, TestTypeCode);
            CurrentView.Toolbar.HideElement(ContentToolbarActions.Search);
            Pager.GotoFirstPage();
        }

        protected override IEnumerable<ParticipantAnswerMain> GetData()
        {
            // The executor reads the page to fetch from the pager.
            return Executor.Get(Pager);
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // A new row has no stored result, so the detail is left as it is.
            if (!SelectedRow.IsNew)
                _detail.ReInit(SelectedRow.Id);
        }

        protected override ParticipantAnswerMain SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override void ClearFilter()
        {
            // Clearing returns to the stored scope for the same exam type.
            Executor = new AnswersStandart(_governmentId, _schoolId, TestTypeCode);
            Pager.GotoFirstPage();
        }

        /// <summary>
        /// The results have no search of their own: participants are found by their results in
        /// the participant search ("Результаты" section).
        /// </summary>
        protected override void ShowFilter()
        {
            View.ShowInfoMessage("Поиск по результатам выполняется в поиске участников (раздел «Результаты»).");
        }

        #region Список только для просмотра

        // The list shows consolidated results: nothing is entered, saved or deleted here.

        protected override bool Validate()
        {
            // Every edit hook returns false, so nothing is validated, saved, inserted or deleted
            // from this list.
            return false;
        }

        protected override bool SaveRecord()
        {
            return false;
        }

        protected override bool InsertRecord(ParticipantAnswerMain record)
        {
            return false;
        }

        protected override bool DeleteRecord()
        {
            return false;
        }

        protected override ParticipantAnswerMain CreateNewRow()
        {
            return new ParticipantAnswerMain();
        }

        #endregion
    }
}
