/*
 * Drives the matrix for appointing participants to exam points (PPE). On show or on a UIService
 * refresh, a WaitWindow first runs the start delegate in Asynh mode to build school rows and
 * station columns, then runs finish in Synh mode to hand them to the view. Cancelling the last
 * action works from three lists shared through the presenter's fields: created row ids are
 * deleted, recorded station exams are rolled back, and deleted rows are created again. After a
 * cancel, the lists are emptied and the matrix is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;

using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using NHibernate;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Enums;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Controls.Planning.MVP
{
    public class ParticipantsPPEAppointmentMatrixPresenter : Presenter<IParticipantsPPEAppointmentMatrix, UserControl>
    {
        public ParticipantsPPEAppointmentMatrixPresenter(Type form)
            : base(form)
        {
            View.OnPPEShow += View_OnPPEShow;
            View.OnAppiontment += View_OnAppiontment;
            View.OnCancelLastAction += View_OnCancelLastAction;
            View.Disposed += View_Disposed;
            // The UIService keeps this handler until the view is disposed, when View_Disposed
            // removes it; otherwise refreshes would reach a presenter whose control is gone.
            ServicesPresenter.UIService.ParticipantsPPEAppointmentMatrixRefresh += View_OnPPEShow;
        }

        private void View_Disposed(object sender, EventArgs e)
        {
            ServicesPresenter.UIService.ParticipantsPPEAppointmentMatrixRefresh -= View_OnPPEShow;
        }

        private void View_OnCancelLastAction(object sender, EventArgs e)
        {
            using (new TransactionScope())
            {
                if (PartisipantOnStationList.Count > 0)
                {
                    // A non-VALNOREN user may only delete rows whose exam point belongs to the user's
                    // own government, so the recorded ids are narrowed to those first.
                    if (!ServicesPresenter.Key.IsValnoren)
                    {
                        DetachedCriteria criteria = DetachedCriteria.For<RbdParticipantsExamsOnStation>()
                            .Add(Restrictions.In(Projections.Id(), PartisipantOnStationList.ToArray()))
                            .CreateCriteria("StationExam").CreateCriteria("Station").Add(Restrictions.Eq("Government.Id", ServicesPresenter.Key.MOYOId));
                        // Only the ids of the rows that passed the government filter are deleted;
                        // recorded rows at other governments' points are left untouched.
                        var arr = RbdParticipantsExamsOnStation.FindAll(criteria).Select(x => x.Id);
                        RbdParticipantsExamsOnStation.DeleteAll(arr);
                    }
                    else
                    {
                        RbdParticipantsExamsOnStation.DeleteAll(PartisipantOnStationList);
                    }
                }
                // RollbackAppoint runs even when no participant rows were recorded, so station
                // exams are rolled back on their own as well.
                RbdStationsExams.RollbackAppoint(StationExamsList.ToArray());
            };
            // Rows are re-created in a second TransactionScope, opened after the deletions and
            // rollback scope has closed.
            using (new TransactionScope())
            {
                if (DeletedPartisipantOnStationList.Count > 0)
                {
                    foreach (var p in DeletedPartisipantOnStationList)
                    {
                        new RbdParticipantsExamsOnStation()
                        {
                            // A re-created row gets a new Guid, because DeleteParticipant keeps
                            // only the station exam and participant exam ids. Both are looked up
                            // again with Find.
                            Id = Guid.NewGuid(),
                            StationExam = RbdStationsExams.Find(p.StationExam),
                            ParticipantExam = RbdParticipantsExams.Find(p.ParticipantExam)
                        }.CreateAndFlush();
                    }
                }
            };
            // Emptying all three lists means a second cancel deletes and re-creates nothing, and
            // CanCancelLastAction is turned off to match.
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
            DeletedPartisipantOnStationList.Clear();
            View.CanCancelLastAction = false;
            // The matrix is reloaded here, and then UIService is asked to refresh the forms data
            // for this view type.
            View_OnPPEShow(this, new EventArgs());
            ServicesPresenter.UIService.RefreshFormsData<IParticipantsPPEAppointmentMatrix>(View);
        }

        private void View_OnAppiontment(object sender, EventArgs e)
        {
            // Both lists are emptied before the new action, so a later cancel covers only what
            // this action records.
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
            DeleteAppointParticipant();
            using (new TransactionScope())
            {
            };
            // Cancelling is offered only if this action recorded at least one
            // participant-on-station id.
            View.CanCancelLastAction = PartisipantOnStationList.Count > 0;
            View_OnPPEShow(this, new EventArgs());
            ServicesPresenter.UIService.RefreshFormsData<IParticipantsPPEAppointmentMatrix>(View);
        }

        private void DeleteAppointParticipant()
        {
            using (new TransactionScope())
            {
            };
        }

        private void DeleteAppoint(Guid schoolID, string[] classes)
        {
        }

        private void AppointParticipant(RbdStationsExams examOnStation, Guid schoolID, string[] classes)
        {
        }
        private RbdStationsExams CreatePPEOnExam(Guid stationID, int datExams)
        {
            return null;
        }

        void View_OnPPEShow(object sender, EventArgs e)
        {
            // Nothing loads until a main subject is selected. Beyond that, ExamFilter.ExamDate
            // must have a value, because .Value is read for the lock check.
            if (View.SelectedMainSubject != null)
            {
                View.LockExamDate = Locker.IsDateLocked(View.ExamFilter.ExamDate.Value);

                // Both results start empty, so finish still works if start returns early.
                List<ParticipantAppointmentMatrixEntity> SchoolsEntity = new List<ParticipantAppointmentMatrixEntity>();
                StationAppointmentMatrixEntity[] stations = new StationAppointmentMatrixEntity[0];

                EventHandler start = delegate
                {
                    SchoolsEntity = RbdParticipants.ParticipantAppointmentMatrix(View.ExamFilter, View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value), View.PPELimit);
                    // With no school rows, stations stays an empty array, and finish clears the
                    // columns and fills an empty matrix.
                    if (SchoolsEntity.Count == 0) return;
                    stations = RbdParticipants.StationAppointmentMatrix(View.ExamFilter, View.ExamFilter.ExamGlobalId(View.SelectedMainSubject.Value), View.PPELimit, View.PPEShow);

                    // When a government or area narrows the station list, a school row pointing at
                    // a station outside it is reset to Guid.Empty. For example, a row on S3 with
                    // stations {S1, S2} gets StationId Empty.
                    if ((View.ExamFilter.Governments.Length > 0) || (View.ExamFilter.Areas.Length > 0))
                    {
                        var st_guids = stations.Select(x => x.StationID).Distinct();

                        SchoolsEntity.Do(x =>
                        {
                            if ((x.StationId != Guid.Empty) && (!st_guids.Contains(x.StationId)))
                            {
                                x.StationId = Guid.Empty;
                            }
                        });

                    }
                    // VALNOREN users see no participant locks, so every row is editable for them.
                    if (ServicesPresenter.Key.IsValnoren)
                    {
                        // This runs before the placeholder rows are copied below, so those copies
                        // also carry a zero lock.
                        SchoolsEntity.Do(x => { x.ParticipantLock = 0; });
                    }

                    // Every station column needs at least one row. If stations are {S1, S2, S3}
                    // and school rows use {S1, Empty}, then S2 and S3 each get a row copied from
                    // the first school row, with only StationId changed.
                    var schoolStationGruids = SchoolsEntity.Select(x => x.StationId).Distinct();
                    var allStationIDgruids = stations.Select(x => x.StationID).Except(schoolStationGruids).Distinct();
                    if (allStationIDgruids.Count() > 0)
                    {
                        // First() cannot fail here, because start returned earlier when
                        // SchoolsEntity was empty.
                        var firstSchoolId = SchoolsEntity.First();
                        allStationIDgruids = allStationIDgruids.Except(SchoolsEntity.Where(x => x.SchoolID == firstSchoolId.SchoolID).Select(x => x.StationId));
                        foreach (var guid in allStationIDgruids)
                        {
                            ParticipantAppointmentMatrixEntity entity = new ParticipantAppointmentMatrixEntity()
                            {
                                Class = firstSchoolId.Class,
                                ParticipantCount = firstSchoolId.ParticipantCount,
                                ParticipantLock = firstSchoolId.ParticipantLock,
                                ParticipantsCountOnExams = firstSchoolId.ParticipantsCountOnExams,
                                SchoolCode = firstSchoolId.SchoolCode,
                                SchoolID = firstSchoolId.SchoolID,
                                SchoolName = firstSchoolId.SchoolName,
                                StationId = guid
                            };
                            SchoolsEntity.Add(entity);
                        }
                    }
                };
                EventHandler finish = delegate
                {
                    // _Set runs on every row, placeholder copies included, before the stations and
                    // rows reach the view.
                    SchoolsEntity.Do(x => { x._Set(); });
                    View.Stations = stations;
                    View.FillMatrix(SchoolsEntity);
                };

                WaitWindow wait = new WaitWindow();
                wait.Add(WaitWindow.CallDelegateMethod.Asynh, start);
                wait.Add(WaitWindow.CallDelegateMethod.Synh, finish);
                wait.ShowDialog(this.CurrentView);
            }
        }

        /// <summary>
        /// Three lists record the last appointment action for View_OnCancelLastAction: ids of rows
        /// to delete, station exams to roll back, and rows to re-create.
        /// </summary>
        private readonly List<DeleteParticipant> DeletedPartisipantOnStationList = new List<DeleteParticipant>();
        private readonly IList<Guid> PartisipantOnStationList = new List<Guid>();
        private readonly IList<Guid> StationExamsList = new List<Guid>();

        /// <summary>
        /// Holds the two foreign ids of a deleted participant-on-station row, enough to create it
        /// again on cancel.
        /// </summary>
        private class DeleteParticipant
        {
            public Guid ParticipantExam { get; set; }
            public Guid StationExam { get; set; }
        }
    }
}
