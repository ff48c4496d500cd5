/*
 * Presenter for a dialog that moves a set of participants to the school chosen in the view, and
 * can undo the last such move. The view's Load and Filter events load schools on a background
 * thread, filtered by government and area ids, and hand the list back to the UI thread. On
 * confirmation, View_OnChangeSchool skips locked participants and changes each remaining
 * participant's school registration. It can also reassign their exam-on-school records for exams
 * with test type code 3. The previous values are recorded in ChangedParticipants so
 * View_OnCancelChangeSchool can restore them, and every change ends in SaveAndRefresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using NHibernate.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.ParticipantControls.MVP
{
    internal class MassChangeOYDialogPresenter : Presenter<IMassChangeOYDialog, System.Windows.Forms.Form>
    {
        /// <summary>
        /// Every school touched during the dialog's lifetime. It starts with the participants'
        /// original registrations and grows with each selected target, and every one is sent a main
        /// tree update after each save.
        /// </summary>
        private List<RbdSchools> SchoolsChanged;
        private readonly IEnumerable<RbdParticipants> _participants;

        public MassChangeOYDialogPresenter(Type form, IEnumerable<RbdParticipants> participants)
            : base(form)
        {
            // Load and Filter share one handler, so the school list is loaded when the dialog
            // opens and reloaded on each filter.
            View.OnFilter += View_OnFilter;
            View.Load += View_OnFilter;
            View.OnChangeSchool += View_OnChangeSchool;
            View.OnCancelChangeSchool += View_OnCancelChangeSchool;
            _participants = participants;
            // Must be created before RefreshCancelLastChangeState runs, because that method reads
            // it.
            ChangedParticipants = new List<ChangeParticipanOutgoingSchoolItem>();
            SchoolsChanged = new List<RbdSchools>(GetSchoolRegistration());
            RefreshCancelLastChangeState();
        }

        private IEnumerable<RbdSchools> GetSchoolRegistration()
        {
            // Distinct keeps one entry when several participants share a school.
            return _participants.Select(x => x.SchoolRegistration).Distinct();
        }

        /// <summary>
        /// A null id leaves the view's current government filter as it is. A value narrows
        /// GetSchools to that single government.
        /// </summary>
        public void SetGovernmentId(Guid? governmentId)
        {
            if (governmentId.HasValue)
            {
                View.GovernmentIds = new[] { governmentId.Value };
            }
        }

        public event EventHandler Refresh;

        /// <summary>
        /// Undoes only the batch recorded by the last View_OnChangeSchool. Each exam-on-school
        /// record is put back on its saved school, then the participant's registration goes back to
        /// its saved school id.
        /// </summary>
        private void View_OnCancelChangeSchool(object sender, EventArgs e)
        {
            foreach (var item in ChangedParticipants)
            {
                var participant = item.Participant;
                var schoolId = item.SchoolId;
                foreach (var opus in item.ChangeParticipanOpusSchoolItems)
                {
                    var participantOnSchool = ActiveRecordBase<RbdParticipantsExamsOnSchool>.TryFind(opus.ParticipantOnSchoolId);
                    var school = ActiveRecordBase<RbdSchools>.TryFind(opus.SchoolId);
                    // If the record or its old school can no longer be found, that assignment is
                    // silently left as it is.
                    if (participantOnSchool != null && school != null)
                    {
                        participantOnSchool.School = school;
                        participantOnSchool.Save();
                    }

                }
                participant.ChangeSchoolRegistration(schoolId);
            }
            // Clearing before SaveAndRefresh disables the cancel command, so the same batch cannot
            // be undone twice.
            ChangedParticipants.Clear();
            SaveAndRefresh();
        }

        private void UpdateContentFormTreeList()
        {
            // Needs a selected row, because SelectedSchoolId reads View.SelectedRow.
            var school = ActiveRecordBase<RbdSchools>.Find(SelectedSchoolId);

            if (!SchoolsChanged.Contains(school)) SchoolsChanged.Add(school);

            SchoolsChanged.Do(MessagesService.CallMainTreeUpdate);
        }

        private void SaveAndRefresh()
        {
            // Flush writes the pending Save calls and registration changes before the tree and
            // Refresh listeners read the data.
            SessionFactory.Session.Flush();
            RefreshCancelLastChangeState();
            UpdateContentFormTreeList();
            if (Refresh != null)
                Refresh(this, EventArgs.Empty);
        }

        private void View_OnChangeSchool(object sender, EventArgs e)
        {
            var sb = new StringBuilder();
            // A participant counts as locked if they have blanks, are locked against extra-info
            // changes, or are in a seat. Locked participants are left out of the change entirely.
            var lockedParticipants = _participants.Where(x => Locker.IsParticipantHasBlanks(x.Id)
                                                              || Locker.IsParticipantLockedToChangeExtraInfo(x.Id)
                                                              || Locker.IsParticipantInSeat(x.Id)).ToArray();

            var noLockedParticipants = _participants.Except(lockedParticipants).ToArray();
            if (!noLockedParticipants.Any())
            {
                View.ShowWarningMessage("Для всех выбранных Участников изменение ОО не будет выполнено из-за наличия блокировок");
                return;
            }

            if (lockedParticipants.Any())
            {
                var lockedFios = lockedParticipants.Select(x => x.Fio.ToString()).ToArray();

                sb.AppendFormat("Для следующих Участников изменение ОО не будет выполнено из-за наличия блокировок:\n{0}",
                                string.Join("\n", lockedFios));

                sb.AppendLine();
                sb.AppendLine();
            }
            // The confirmation lists the locked participants' FIOs first, when there are any, then
            // asks about the target school.
            sb.AppendLine(string.Format("Перевести Участников в {0}?", View.SchoolCodeName));

            if (!View.ShowConfirmMessage(sb.ToString())) return;

            var changeOutgoingSchoolParams = View.ChangeOpusSchoolAppoint();

            // Only the latest batch is kept for undo, so an earlier change can no longer be
            // cancelled after a new one.
            ChangedParticipants.Clear();
            // A set, so an exam that is past for many participants appears once in the warning.
            var deniedExams = new HashSet<DatExams>();
            var selectedRowNewOuputSchoolRegistration = ActiveRecordBase<RbdSchools>.Find(SelectedSchoolId);

            foreach (var participant in noLockedParticipants)
            {
                var currentOutputSchoolRegistration = participant.SchoolRegistration.Id;
                var changedPaticipant = new ChangeParticipanOutgoingSchoolItem(participant, currentOutputSchoolRegistration);
                if (changeOutgoingSchoolParams.ChangeOpusSchoolRegistration)
                {
                    //берем по ОПУСам. Ибо совать всюду одинакого трешовое решение.
                    var opus = participant.ParticipantsExams.Where(x => x.Exam.TestTypeCode == 3);
                    foreach (var participantsExamse in opus)
                    {
                        var participantOnSchool =
                            participantsExamse.ParticipantsExamsOnSchool.FirstOrDefault();
                        if (participantOnSchool != null)
                        {
                            // With ChangeOtherOpusSchoolRegistration off, only records at the
                            // participant's current registration move. For example, a participant
                            // registered at A with a record at B keeps B. With the flag on, the B
                            // record also moves to the target school.
                            if (participantOnSchool.School.Id == currentOutputSchoolRegistration ||
                                changeOutgoingSchoolParams.ChangeOtherOpusSchoolRegistration)
                            {
                                // Exams whose normalized date is before today keep their school
                                // and are reported afterwards.
                                if (participantsExamse.Exam.ExamDateNormalize.Value < DateTimeService.Now.Date)
                                {
                                    deniedExams.Add(participantsExamse.Exam);
                                    continue;
                                }
                                // The old school id is recorded before it is overwritten, so
                                // cancel can restore it.
                                changedPaticipant.AddOpusSchool(participantOnSchool.Id, participantOnSchool.School.Id);
                                participantOnSchool.School = selectedRowNewOuputSchoolRegistration;
                                participantOnSchool.Save();
                            }
                        }
                    }
                }
                // The registration changes whether or not any exam records were moved.
                participant.ChangeSchoolRegistration(SelectedSchoolId);
                ChangedParticipants.Add(changedPaticipant);
            }
            SaveAndRefresh();

            // The warning comes after SaveAndRefresh, so the other changes are already flushed
            // when it shows.
            if (deniedExams.Any())
            {
                var examNames = deniedExams.Select(x => string.Format("{0} ({1})", x.SubjectCode.SubjectName, x.ExamDate)).ToArray();
                View.ShowWarningMessage(
                    string.Format(
                        "У некоторых Участников не были изменены назначения на {0}, так как дата проведения предмета прошла.",
                        string.Join(", ", examNames)));
            }
        }

        private Guid SelectedSchoolId
        {
            // The row ID is the school Id, because GetData builds rows with ID = x.Id.
            get { return View.SelectedRow.ID; }
        }

        private List<ChangeParticipanOutgoingSchoolItem> ChangedParticipants { get; set; }

        private void RefreshCancelLastChangeState()
        {
            View.CancelLastChangeEnabled = ChangedParticipants.Any();
        }

        IEnumerable<RbdSchools> GetSchools()
        {
            // Only schools with DeleteType.None are listed. Empty government or area id lists add
            // no restriction.
            var criteria = DetachedCriteria.For<RbdSchools>().Add(Restrictions.Eq("DeleteType", DeleteType.None));

            if (View.GovernmentIds.Any())
            {
                criteria.Add(Restrictions.In("Government.Id", View.GovernmentIds));
            }
            if (View.AreaIds.Any())
            {
                criteria.Add(Restrictions.In("Area.Id", View.AreaIds));
            }
            return ActiveRecordBase<RbdSchools>.FindAll(criteria);
        }

        IEnumerable<NameEntity<Guid>> GetData()
        {
            // ToList runs the query on the background thread, before the result is passed to the
            // UI thread.
            return GetSchools().Select(x => new NameEntity<Guid>
                                                   {
                                                       ID = x.Id,
                                                       Name = x.SchoolName,
                                                       Data = x.SchoolCode
                                                   }).ToList();
        }

        private void View_OnFilter(object sender, EventArgs e)
        {
            // Each Load or Filter starts a new thread. If several are running, whichever one's
            // BeginInvoke runs last sets the list.
            new Thread(BuildList).Start();
        }

        private void BuildList()
        {
            var data = GetData();

            // DataSource is assigned through BeginInvoke, so the control is only touched on the
            // thread that owns the form.
            CurrentView.BeginInvoke(new EventHandler((a, b) => { View.DataSource = data; }));
        }
    }

    /// <summary>
    /// Undo record for one participant. It holds the participant, the school registration id they
    /// had before the move, and each exam-on-school record moved along with its previous school.
    /// </summary>
    public class ChangeParticipanOutgoingSchoolItem
    {
        public ChangeParticipanOutgoingSchoolItem(RbdParticipants participant, Guid schoolId)
        {
            ChangeParticipanOpusSchoolItems = new List<ChangeParticipanOpusSchoolItem>();
            Participant = participant;
            SchoolId = schoolId;
        }

        public RbdParticipants Participant { get; private set; }
        public Guid SchoolId { get; private set; }
        public List<ChangeParticipanOpusSchoolItem> ChangeParticipanOpusSchoolItems { get; private set; }

        public void AddOpusSchool(Guid participantOnSchoolId, Guid schoolId)
        {
            ChangeParticipanOpusSchoolItems.Add(new ChangeParticipanOpusSchoolItem(participantOnSchoolId, schoolId));
        }
    }

    /// <summary>
    /// One moved exam-on-school record, paired with the school id it had before the move.
    /// </summary>
    public class ChangeParticipanOpusSchoolItem
    {
        public ChangeParticipanOpusSchoolItem(Guid participantOnSchoolId, Guid schoolId)
        {
            ParticipantOnSchoolId = participantOnSchoolId;
            SchoolId = schoolId;
        }

        public Guid ParticipantOnSchoolId { get; set; }

        public Guid SchoolId { get; set; }
    }
}
