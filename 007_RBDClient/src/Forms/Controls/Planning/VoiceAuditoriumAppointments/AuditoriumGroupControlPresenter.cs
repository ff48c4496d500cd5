/*
 * Presents one auditorium bunch in a view and keeps the bunch's reserved-place appointments in
 * step with user edits. The constructor subscribes to the view's events, then builds the display
 * model, shows lock messages and a short summary of the appointments. When a reserved count
 * changes for a written exam, the bunch's appointment list is updated, the voice appointer method
 * runs on the bunch, the subclass refreshes its voice auditorium display, and listeners are told.
 * Edit and delete requests from the view are passed on as events carrying the bunch. The concrete
 * presenter fills each voice auditorium's view entity from the domain auditorium.
 */
namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using RBD.Client.Domain;
    using RBD.Client.Domain.Extensions;
    using RBD.Client.Domain.Stations.AuditoriumBunches;
    using RBD.Client.Domain.Stations.AuditoriumBunches.Actions;
    using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;
    using RBD.Client.Domain.Stations.AuditoriumEntityActions;
    using RBD.Client.Domain.Stations.Entities;
    using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;
    using RBD.Client.Forms.Dialogs.MVP;
    using RBD.Client.Forms.Extensions;

    public abstract class AuditoriumGroupControlPresenterBase<T> : IAuditoriumGroupControlPresenter 
        where T : AuditoriumBunchBase
    {
        public IAuditoriumGroupView View { get; private set; }

        public T Bunch { get; private set; }

        public Guid BunchId
        {
            get { return Bunch.Id; }
        }

        protected IAuditoriumGroupControl BunchModel { get; private set; }

        /// <summary>
        /// Exam ids offered in the editor; GetExams skips the voice ones among them.
        /// </summary>
        private readonly int[] _stationExamIds;
        
        protected AuditoriumGroupControlPresenterBase(IAuditoriumGroupView view, T bunch, int[] stationExamIds)
        {
            View = view;
            Bunch = bunch;
            _stationExamIds = stationExamIds;
            View.OnOpenEditor += control_OnOpenEditor;
            View.OnPlacesReserveChanged += _view_OnPlacesReserveChanged;
            View.OnQueryMaxPlacesCount += _view_OnQueryMaxPlacesCount;
            View.OnDeleteBunch += _view_OnDeleteBunch;
            View.OnEditBunch += View_OnEditBunch;
            // BunchModel is built here, before any use of it; unlike RefreshData, the constructor
            // does not call the subclass's voice auditorium refresh.
            RefreshBunch();
            var locks = bunch.Collect(new GetLockMessagesBunchCollector()).ToArray();
            // Lock messages are shown one per line, or as an empty string when the bunch has none.
            View.SetBunchLocks(string.Join("\n", locks));
            SetupAppointmentsText();
        }

        protected abstract void RefreshVoiceAuditoriumControlsView();

        private void RefreshBunch()
        {
            BunchModel = Bunch.ToDisplayEntity();
            View.RefreshData(BunchModel);
        }

        /// <summary>
        /// The display model is rebuilt first because the subclass override looks up its view
        /// entities in BunchModel.
        /// </summary>
        public void RefreshData()
        {
            RefreshBunch();
            RefreshVoiceAuditoriumControlsView();
            var locks = Bunch.Collect(new GetLockMessagesBunchCollector()).ToArray();
            View.SetBunchLocks(string.Join("\n", locks));
            SetupAppointmentsText();
        }

        private void View_OnEditBunch(object sender, EventArgs e)
        {
            if (OnEditBunch != null)
            {
                OnEditBunch(this, new BunchEventArgs(Bunch));
            }
        }

        private void _view_OnDeleteBunch(object sender, EventArgs e)
        {
            if (OnDeleteBunch != null)
            {
                OnDeleteBunch(this, new BunchEventArgs(Bunch));
            }
        }

        private void _view_OnQueryMaxPlacesCount(object sender, QueryMaxPlacesEventArgs e)
        {
            ////Устный экзамен занимает все незанятые аудитории в филиале.
            e.MaxPlacesCount = Bunch.Collect(new GetReservedPlaceOnExamBunchCollector(e.ExamGlobalId)) +
                         Bunch.Collect(new GetEmptyPlaceCountBunchCollector(e.ExamGlobalId));
        }

        private void RefreshVoiceAuditoriumControls(int examGlobalId, int placeCount)
        {

            // FirstOrDefault takes the first appointment for this written exam if several exist.
            var appointment = Bunch.Appointments.FirstOrDefault(x => x.WrittenExamGlobalId == examGlobalId);
            if (appointment != null)
            {
                // A count of zero or below removes the existing appointment instead of storing it.
                if (placeCount > 0)
                {
                    appointment.PlaceCount = placeCount;
                }
                else
                {
                    Bunch.Appointments.Remove(appointment);
                }
            }
            else
            {
                // With no existing appointment, a new one pairs the written exam id with its voice
                // exam's id; a missing voice exam throws ApplicationException. This branch adds
                // the appointment whatever placeCount is.
                var exam = DatExams.Find(examGlobalId).TryFindVoiceExam();
                if (exam == null)
                {
                    throw new ApplicationException("Не найден устный экзамен");
                }

                AuditoriumBunchAppoint appointment2;
                Bunch.Appointments.Add(appointment2 = new AuditoriumBunchAppoint(examGlobalId, exam.ExamGlobalID)
                {
                    PlaceCount = placeCount
                });
            }

            // The summary text is rebuilt from the updated list before the voice appointer method
            // runs on the bunch.
            SetupAppointmentsText();
            Bunch.Execute(new VoiceAppointerChooseMethod());
        }

        private void _view_OnPlacesReserveChanged(object sender, PlacesReserveChangedEventArgs e)
        {
            // Order matters: the domain is updated first, then the subclass redraws from it, and
            // only then are OnPlacesReservedChanged listeners notified.
            RefreshVoiceAuditoriumControls(e.ExamGlobalId, e.PlaceCount);
            RefreshVoiceAuditoriumControlsView();
            if (OnPlacesReservedChanged != null)
            {
                OnPlacesReservedChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler OnPlacesReservedChanged;

        public event EventHandler<BunchEventArgs> OnDeleteBunch;

        public event EventHandler<BunchEventArgs> OnEditBunch;

        protected void SetupAppointmentsText()
        {
            // Entries are joined with "; ", giving text such as "ABC: 3; DEF: 5", or an empty
            // string when there are no appointments.
            View.SetupAppointmentsText(string.Join("; ", GetShortAppointmentsText().ToArray()));
        }

        private void control_OnOpenEditor(object sender, EventArgs e)
        {
            UpdateStationExams();
        }

        private void UpdateStationExams()
        {
            // Sorted by subject code before the view's exam list is filled.
            var exams = GetExams().OrderBy(x => x.SubjectCode).ToArray();
            View.FillExamsData(exams);
        }

        private IEnumerable<VoiceAndStandardAuditoriumExamsItem> GetExams()
        {
            var result = new List<VoiceAndStandardAuditoriumExamsItem>();
            foreach (var examGlobalId in _stationExamIds)
            {
                var bunchExam = DatExams.Find(examGlobalId);
                // Only non-voice exams are listed; each shows the place count of its matching
                // appointment, and Choose is set when that count is above zero.
                if (!bunchExam.SubjectCode.IsVoice)
                {
                    // Не отображаем устные экзамены.

                    var appoint = Bunch.Appointments.FirstOrDefault(x => x.WrittenExamGlobalId == examGlobalId);
                    result.Add(new VoiceAndStandardAuditoriumExamsItem
                        {
                            ExamGlobalId = examGlobalId,
                            SubjectCodeName = bunchExam.SubjectCode.SubjectCodeName,
                            AppliedAuditoriumsPlacesCount = appoint.Return(x => x.PlaceCount, 0),
                            Choose = appoint.Return(x => x.PlaceCount, 0) > 0,
                            SubjectCode = bunchExam.SubjectCode.SubjectCode
                        });
                }
            }

            return result;
        }

        private IEnumerable<string> GetShortAppointmentsText()
        {
            // A lazy iterator yielding one "SHORTNAME: count" entry per appointment in list order;
            // the short name is upper-cased.
            foreach (var appoint in Bunch.Appointments)
            {
                var id = appoint.WrittenExamGlobalId;
                var exam = DatExams.Find(id);
                yield return string.Format("{0}: {1}", exam.SubjectCode.SubjectShortName.ToUpper(), appoint.PlaceCount);
            }
        }
    }

    public class AuditoriumGroupControlPresenter : AuditoriumGroupControlPresenterBase<AuditoriumBunch>
    {
        public AuditoriumGroupControlPresenter(IAuditoriumGroupView view, AuditoriumBunch bunch, int[] stationExamIds)
            : base(view, bunch, stationExamIds)
        {
        }

        protected override void RefreshVoiceAuditoriumControlsView()
        {
            foreach (var auditorium in Bunch.VoiceAuditoriums)
            {
                // The cast relies on an AuditoriumBunch's display entity being an
                // AuditoriumGroupControlEntity; First throws if no view entity has the
                // auditorium's code.
                var viewEntity = ((AuditoriumGroupControlEntity)BunchModel).VoiceAuditoriums.First(x => x.AuditoriumCode == auditorium.AuditoriumCode);
                auditorium.Execute(new VoicePlacesFillViewAuditoriumExecutor(viewEntity));
            }

            // The view is redrawn once, after every voice auditorium entity has been filled.
            View.RefreshData();
        }
    }
}
