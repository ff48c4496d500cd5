/*
 * Shows request records read-only. The base PresenterSbor loads rows through GetData and calls
 * PopulateInfo to show the selected row's details. The save, insert and delete overrides all
 * return false, and Validate always passes. The two view commands act only on the selected row:
 * Synchronize asks it to register its participants on exams, and CancelSynchronize asks it to undo
 * that when the row reports a cancel is available.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Заявки РЦОИ на регистрацию участников на экзамены: список заявок, состав выбранной,
    /// синхронизация (регистрация участников на экзамены заявки) и отмена последней синхронизации.
    /// Заявки здесь не создаются, не правятся и не удаляются.
    /// </summary>
    internal class ExamRequestCardPresenter : PresenterSbor<IExamRequest, UserControlBase, RbdParticipantsExamsOnRequest>
    {
        public ExamRequestCardPresenter(Type form) : base(form)
        {
            View.OnSyncClick += (s, e) => Synchronize();
            View.OnCancelSyncClick += (s, e) => CancelSynchronize();
        }

        protected override IEnumerable<RbdParticipantsExamsOnRequest> GetData()
        {
            return RbdParticipantsExamsOnRequest.FindAll();
        }

        protected override void PopulateInfo(ITabPageController pageController)
        {
            // A null row shows no details.
            View.Detail = SelectedRow.IsNull ? null : SelectedRow.Details;
        }

        private void Synchronize()
        {
            // Both commands do nothing when no row is selected.
            if (SelectedRow.IsNull) return;
            if (!View.ShowConfirmMessage("Зарегистрировать участников заявки на экзамены?", "Синхронизация"))
                return;
            using (new WaitCursor())
            {
                // A false result is reported as some participants already being registered, and
                // the success message is then skipped.
                if (!SelectedRow.SynchronizeExams())
                {
                    View.ShowWarningMessage("Часть участников заявки уже была зарегистрирована на экзамены", "Синхронизация");
                    return;
                }
            }
            View.ShowInfoMessage("Участники заявки зарегистрированы на экзамены", "Синхронизация");
        }

        private void CancelSynchronize()
        {
            if (SelectedRow.IsNull) return;
            // The row's own flag decides whether a cancel is possible; confirmation is asked only
            // after that.
            if (!SelectedRow.IsAvailableCancelSycn)
            {
                View.ShowInfoMessage("Нет синхронизации, которую можно отменить", "Отмена синхронизации");
                return;
            }
            if (!View.ShowConfirmMessage("Отменить регистрацию на экзамены, выполненную по заявке?", "Отмена синхронизации"))
                return;
            using (new WaitCursor())
            {
                SelectedRow.CancelSyncExams();
            }
        }

        /// <summary>
        /// Returning false reports every save, insert and delete attempt from this card as not
        /// done.
        /// </summary>
        protected override bool SaveRecord()
        {
            return false;
        }

        protected override bool InsertRecord(RbdParticipantsExamsOnRequest record)
        {
            return false;
        }

        protected override bool DeleteRecord()
        {
            return false;
        }

        protected override bool Validate()
        {
            return true;
        }

        protected override RbdParticipantsExamsOnRequest SelectedRow
        {
            get { return View.SelectedRow; }
        }

        protected override RbdParticipantsExamsOnRequest CreateNewRow()
        {
            return new RbdParticipantsExamsOnRequest();
        }
    }
}
