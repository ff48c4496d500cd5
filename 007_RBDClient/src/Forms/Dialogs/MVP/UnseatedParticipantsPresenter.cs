/*
 * Drives a dialog that lists the participants an unseated-participants query returns for a station
 * and set of exams, and lets the user record or remove permission decisions for those flagged with
 * NotRespectfulMark. The constructor loads the list and fills each flagged row's decision and
 * cause from the permission service, then wires the view's save and delete events. Save and delete
 * write through the decision entities, flush the shared session and call Clear on the permission
 * service. Delete then reloads the list; save does not.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.Core;
using NHibernate.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.SeatingQueries;
using RBD.Client.Interfaces;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
    internal class UnseatedParticipantsPresenter : Presenter<IUnseatedParticipants, Form>
    {
        /// <summary>
        /// The three properties are assigned before BuilList because the query object is built from
        /// them.
        /// </summary>
        public UnseatedParticipantsPresenter(Type form, int[] examGlobalIds,  Guid stationId, bool isVerbal, bool readOnly) : base(form)
        {
            ExamGlobalIds = examGlobalIds;
            StationId = stationId;
            IsVerbal = isVerbal;
            BuilList();
            View.ReadOnly = readOnly;
            View.OnSave += ViewOnOnSave;
            View.OnDelete += ViewOnOnDelete;
        }

        private int[] ExamGlobalIds { get; set; }
        private Guid StationId { get; set; }
        private bool IsVerbal { get; set; }


        private void BuilList()
        {
            var x = new FindUnseatedParticipants
            {
                StationId = StationId,
                ExamGlobalIds = ExamGlobalIds,
                IsVerbal = IsVerbal,
            };

            var participants = x.Execute();

            // Only flagged rows get a decision lookup; unflagged rows keep whatever the query
            // returned.
            participants.ForEach(j =>
                {
                    if (!j.NotRespectfulMark)
                        return;
                    var existsDecision = PermisionService.GetDecision(j.ParticipantId, j.ExamGlobalID);
                    if (existsDecision != null)
                    {
                        j.PermissionDecision = existsDecision.DecisionValue;
                        j.PermissionCause = existsDecision.Cause;
                    }
                    else
                    {
                        // With no stored record, a flagged row shows no choice, while
                        // PermissionCause is left as the query set it.
                        j.PermissionDecision = null;
                    }
                });

            View.Participants = participants;
        }

        private void ViewOnOnDelete()
        {
            // Save and delete only act in VALNOREN mode; elsewhere the dialog is view-only even when
            // ReadOnly is false.
            if (!ServicesPresenter.Key.IsValnoren)
                return;
            // Rows marked ForDelete that have no stored decision are skipped, so nothing happens
            // for them.
            foreach (var participant in View.Participants.Where(x => x.ForDelete))
            {
                var existsDecision = RbdParticipantExamDecisions.FindByparticpantExam(participant.ParticipantId, participant.ExamGlobalID);
                if (existsDecision == null)
                    continue;
                existsDecision.Delete();
            }

            // Pending deletes are flushed and the service cleared before BuilList looks the
            // decisions up again.
            ServicesPresenter.SessionFactory.Session.Flush();
            PermisionService.Clear();
            BuilList();
        }

        public int NotRespectfulWithoutDecision
        {
            get
            {
                // A flagged row with a chosen decision but an empty cause still counts here, and
                // save also skips it.
                return View.Participants.Count(x => x.NotRespectfulMark && string.IsNullOrEmpty(x.PermissionCause));
            }
        }
        public int NegativeDesionCount
        {
            // Only an explicit false counts, so a null decision is excluded; for example,
            // decisions true, false and null give 1.
            get { return View.Participants.Count(x => x.PermissionDecision.HasValue && !x.PermissionDecision.Value); }
        }

        private void ViewOnOnSave()
        {
            if (!ServicesPresenter.Key.IsValnoren)
                return;
            // A cause is required: flagged rows with an empty cause are not written even when a
            // decision is chosen.
            foreach (var participant in View.Participants.Where(x => x.NotRespectfulMark && !string.IsNullOrEmpty(x.PermissionCause)))
            {
                var existsDecision = RbdParticipantExamDecisions.FindByparticpantExam(participant.ParticipantId, participant.ExamGlobalID);
                // A row whose value and cause both match the stored record is skipped, so its
                // UpdateDate is left unchanged.
                if (existsDecision != null && (existsDecision.DecisionValue == participant.PermissionDecision && existsDecision.Cause == participant.PermissionCause))
                    continue;
                if (existsDecision == null)
                {
                    // A null decision is stored as false on a new record.
                    RbdParticipantExamDecisions.Create(participant.ParticipantId, participant.ExamGlobalID, participant.PermissionCause, participant.PermissionDecision != null && participant.PermissionDecision.Value);
                }
                else
                {
                    existsDecision.Cause = participant.PermissionCause;
                    // A missing choice is stored here as false, the same as Create stores it on a
                    // new record.
                    existsDecision.DecisionValue = participant.PermissionDecision ?? false;
                    existsDecision.UpdateDate = ServicesPresenter.DateTimeService.Now;
                    existsDecision.Save();
                }
            }

            // Save does not rebuild the list, so the view keeps the rows as the user edited them.
            ServicesPresenter.SessionFactory.Session.Flush();
            PermisionService.Clear();
        }

        public void ShowForm(IWin32Window owner)
        {
            CurrentView.ShowDialog(owner);
        }

        protected IParticipantExamPermisionService PermisionService
        {
            // The service is resolved from the container on every access rather than held in a
            // field.
            get { return WinsdorContainer.GetContainer.Resolve<IParticipantExamPermisionService>(); }
        }
    }
}
