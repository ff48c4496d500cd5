/*
 * A dialog presenter for placing one participant at a station for one exam. The constructors hook
 * the view's load, filter-change and show-parameter events to Bind, which reloads the station
 * list. In edit mode, load also finds the station that already holds the participant's placement
 * and shows it. An appoint request from the view first clears the old placement, if one is set,
 * and then creates the new one. Each step runs its database work through a modal WaitWindow. All
 * handlers read the exam, participant, placement and GIA-form state that the public constructor
 * sets.
 */
using System;
using System.Windows.Forms;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Common.FilterEntity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.Planning.MVP.ParticipantsAppointmentExecutors;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Common;
using RBD.Client.Services.Lockers;


namespace RBD.Client.Forms.Controls.MVP
{
    internal class ParticipantsSinglePPEAppointmentPresenter : Presenter<IParticipantsSinglePPEAppointment, Form>
    {
        //Callback
        public class AppointEventArgs : EventArgs
        {
            /// <summary>
            /// Passed to OnParticipantAppoint subscribers; carries the chosen station and the exam
            /// the participant was appointed to.
            /// </summary>
            public AppointEventArgs(Guid stationId, int examGlobalId)
            {
                StationId = stationId;
                ExamGlobalId = examGlobalId;
            }
            private Guid _StationId;
            public Guid StationId
            {
                get { return _StationId; }
                set { _StationId = value; }
            }
            private int _ExamGlobalId;
            public int ExamGlobalId
            {
                get { return _ExamGlobalId; }
                set { _ExamGlobalId = value; }
            }
        }
        /// <summary>
        /// События редактирования расположения участника в шахматке
        /// </summary>
        private event EventHandler<AppointEventArgs> _OnParticipantAppoint;
        /// <summary>
        /// Synchronized accessors lock the presenter instance while subscribing or unsubscribing,
        /// so concurrent add/remove calls cannot lose a handler.
        /// </summary>
        public event EventHandler<AppointEventArgs> OnParticipantAppoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { _OnParticipantAppoint += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { _OnParticipantAppoint -= value; }
        }

        private int _ExamGlobalId;
        /// <summary>
        /// Executor that performs the actual seat reservation in AddAppoint; one instance serves
        /// every appointment this presenter makes.
        /// </summary>
        private readonly AppointmentFactory CurrentExecutor = new Controls.Planning.MVP.ParticipantsAppointmentExecutors.AppointmentFactory();
        public int ExamGlobalId
        {
            get { return _ExamGlobalId; }
            set { _ExamGlobalId = value; }
        }
        /// <summary>
        /// Форма экзамена (основной, устный, ...)
        /// </summary>
        private ExamFormatCode _ExamFormatCode;
        public ExamFormatCode ExamFormatCode
        {
            get { return _ExamFormatCode; }
            private set { _ExamFormatCode = value; }
        }

        /// <summary>
        /// Текущее правительство
        /// </summary>
        private Guid _CurrentGoverment;
        public Guid CurrentGoverment
        {
            get { return _CurrentGoverment; }
            set { _CurrentGoverment = value; }
        }

        /// <summary>
        /// Участник, которого распределяем
        /// </summary>
        private Guid _ParticipantId;
        public Guid ParticipantId
        {
            get { return _ParticipantId; }
            set { _ParticipantId = value; }
        }

        /// <summary>
        /// Participants exams on station
        /// </summary>
        private Guid _ParticipantsExamsOnStationId;
        public Guid ParticipantsExamsOnStationId
        {
            get { return _ParticipantsExamsOnStationId; }
            set { _ParticipantsExamsOnStationId = value; }
        }

        /// <summary>
        /// Гиа
        /// </summary>
        private GiaForm _GiaForm;
        public GiaForm GiaForm
        {
            get { return _GiaForm; }
            set { _GiaForm = value; }
        }

        /// <summary>
        /// Only wires the view events; the handlers read the identifying fields when the events
        /// fire, not now. Two Load handlers are attached, so on load Bind runs first and the
        /// edit-mode lookup runs after it.
        /// </summary>
        protected ParticipantsSinglePPEAppointmentPresenter(Type form, ExamFormatCode examFormatCode)
            : base(form)
        {
            ExamFormatCode = examFormatCode;
            View.Load += new EventHandler(delegate { Bind(); });
            View.OnGovernmentAreaChange += new Action<ExamMainFilterType>(delegate { Bind(); });
            View.OnAppoint += new Action<Guid>(View_OnAppoint);
            View.OnPppeParametrShowChanged += new EventHandler(delegate { Bind(); });
            View.Load += new EventHandler(delegate
            {
                if (ParticipantsExamsOnStationId != Guid.Empty)
                {
                    // Joins stations through their station exams to the participant-on-station
                    // records and keeps the station owning the record with the given id, i.e.
                    // where the participant currently sits.
                    DetachedCriteria cr = DetachedCriteria
                        .For<RbdStations>()
                        .CreateCriteria("StationExams")
                        .CreateCriteria("ParticipantsExamsOnStation")
                            .Add(Expression.Eq("Id", ParticipantsExamsOnStationId));
                    RbdStations station = RbdStations.FindFirst(cr);
                    // When no station matches, the view stays in plain appoint mode.
                    if (station != null)
                        this.View.SetEditMode(station.StationCode, station.StationName);
                }

            });
        }

        /// <summary>
        /// Public entry point; chains to the protected constructor, so all event wiring is done
        /// before these fields are assigned.
        /// </summary>
        public ParticipantsSinglePPEAppointmentPresenter(Type form, 
                                                         Guid? currentGoverment,
                                                         int examGlobalId, 
                                                         Guid participantId,
                                                         Guid participantsExamsOnStationId, 
                                                         GiaForm giaForm,
                                                         ExamFormatCode examFormatCode)
            :this(form, examFormatCode)
        {
            ExamGlobalId = examGlobalId;
            View.ExamTitle = ExamGlobalId;
            ParticipantId = participantId;
            ParticipantsExamsOnStationId = participantsExamsOnStationId;
            GiaForm = giaForm;
            // With no government given, CurrentGoverment stays Guid.Empty and the view filter is
            // not preset.
            if (currentGoverment!=null)
            {
                this.CurrentGoverment = currentGoverment.Value;
                View.SetFilter(CurrentGoverment);
            }
            // The all-stations view is switched off only for the Verbal GIA form; every other form
            // enables it.
            View.AllStationViewEnabled = (giaForm != GiaForm.Verbal) ? true : false;
        }

        /// <summary>
        /// ChangeAppoint is called first when the participant already has a placement, so the old
        /// record is removed before AddAppoint books the new station; with Guid.Empty only
        /// AddAppoint runs.
        /// </summary>
        private void View_OnAppoint(Guid stationId)
        {
            if (ParticipantsExamsOnStationId != Guid.Empty)
                ChangeAppoint();
            AddAppoint(stationId);
        }

        /// <summary>
        /// Deletes in dependency order: first the participant's placement for this exam, then
        /// auditory links left without participants, then station-exam links left empty, all scoped
        /// to ExamGlobalId.
        /// </summary>
        private void ChangeAppoint()
        {
            WaitWindow wWindow = new WaitWindow();
            EventHandler proc = delegate
            {
                Guid[] particiapnts = new Guid[1] { ParticipantId };

                // Удалим пункт проведения участника/-ов
                RbdParticipantsExamsOnStation.DeleteByParticipantAndExam(particiapnts, new int[] { ExamGlobalId });

                //Удалим все пустые аудитории
                RbdStationExamAuditory.DeleteAllEmptyRelations(ExamGlobalId);

                //Удалим все пустые ПЭ на таком экзамене
                RbdStationsExams.DeleteAllEmptyRelations(ExamGlobalId);
            };
            // The deletion delegate is queued to run asynchronously while the wait window is shown
            // modally over the current view.
            wWindow.Add(WaitWindow.CallDelegateMethod.Asynh, proc);
            wWindow.ShowDialog(CurrentView);
        }

        private void AddAppoint(Guid stationId)
        {
            EventHandler proc =
            delegate
            {
                // ExamDateNormalize.Value is read directly, so an exam without a normalized date
                // makes Value throw InvalidOperationException inside the delegate.
                DatExams exam = DatExams.Find(ExamGlobalId);

                AppointmentStandart methodParticipantTransferingObject = new AppointmentStandart(exam.ExamDateNormalize.Value,
                    exam.SubjectCode.SubjectCode, GiaForm);
                //Назначим на указанную аудиторию выбранного участника и его дубли происходит резервация места (и замены и кэа тоже)
                CurrentExecutor.Appiontment(methodParticipantTransferingObject, new Guid[] { this.ParticipantId }, stationId);
            };
            WaitWindow wWindow = new WaitWindow();
            //Callback
            if (_OnParticipantAppoint != null)
            {
                _OnParticipantAppoint(this, new AppointEventArgs(stationId, ExamGlobalId));
            }
            wWindow.Add(WaitWindow.CallDelegateMethod.Asynh, proc);
            wWindow.ShowDialog(CurrentView);
        }

        /// <summary>
        /// Builds a filter from the exam and the view's current selections. It loads matching
        /// stations in the background step and binds them to the view in the synchronous step that
        /// follows.
        /// </summary>
        private void Bind()
        {
            DatExams ex = DatExams.Find(ExamGlobalId);
            // Special places are always excluded. The exam format enum is stored as its integer
            // value.
            PPEAppointmentFilterEntity filter = new PPEAppointmentFilterEntity()
                                                    {
                                                        IsSpecialPlaces = false,
                                                        ShowType = View.PPEParametrShow,
                                                        ExamDate = ex.ExamDate,
                                                        SubjectCode = ex.SubjectCode.SubjectCode,
                                                        GovernmentsList = View.Governments,
                                                        AreasList = View.Areas,
                                                        GiaForm = GiaForm,
                                                        ExamFormatCode = (int)ExamFormatCode
                                                    };
            // Declared outside both delegates so the list filled by the async step is visible to
            // the binding step.
            RbdBinding<PPEAppointmentEntity> list = null;
            WaitWindow wWindow = new WaitWindow();
            EventHandler proc =
                delegate {
                    list = new RbdBinding<PPEAppointmentEntity>(RbdStations.FindByAppiontmentFilter(filter));
                    
                    foreach (var st in list)
                    {
                        // Only stations not already locked are checked. Locker.IsPPEInSeat decides
                        // the flag from the station id, normalized exam date and test type, and
                        // stations already locked keep true.
                        if(st.IsStationLocked==false)
                        {
                            st.IsStationLocked =
                                Locker.IsPPEInSeat(st.StationID, ex.ExamDateNormalize, (TestTypeCode)ex.TestTypeCode);
                        }
                    }
                              };
            EventHandler callBackProc =
                delegate
                {
                    View.StationsList.Bind(list, ex.ExamDateNormalize, ex.SubjectCode.SubjectCode);
                };
            wWindow.Add(WaitWindow.CallDelegateMethod.Asynh, proc);
            // The Synh step is added after the Asynh step, so the view is bound to the list the
            // background step filled.
            wWindow.Add(WaitWindow.CallDelegateMethod.Synh, callBackProc);
            wWindow.ShowDialog(CurrentView);
        }
    }
}
