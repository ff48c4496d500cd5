/*
 * Places exam participants onto exam stations for one exam and, when the form is verbal, also for
 * its voice exam. The abstract base finds the exam in its constructor and leaves two placement
 * entry points for subclasses to override. AppointmentAutomatic handles automatic placement. Each
 * station carries items that name a school, a school class or individual participant exams. If
 * ReplaceAppointment is set, earlier placements are removed first; new rows are then created in
 * rbd_ParticipantsExamsOnStation, and only the IDs of rows that did not exist before the run are
 * appended to factory.PartisipantOnStationList. On MSSQL the bulk inserts are one INSERT...SELECT;
 * on other connection types the code selects IDs and then creates rows one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Extensions;
using RBD.Common;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.Planning.MVP.ParticipantsAppointmentExecutors
{
    /// <summary>
    /// Метод назначения участников
    /// </summary>
    abstract class AppointmentMethod
    {
        protected AppointmentMethod(DateTime? date, int subjectCode, GiaForm giaForm)
        {
            // Loads all exams and takes the first whose subject code and normalized date both
            // match. First throws InvalidOperationException when nothing matches, so construction
            // fails for an unknown subject and date pair.
            Exam = DatExams.FindAll().First(x => x.SubjectCode.SubjectCode == subjectCode && x.ExamDateNormalize == date);
            // VoiceExam is looked up only for the verbal form. Otherwise it stays null, and
            // AppointmentAutomatic then processes Exam alone.
            if (giaForm == GiaForm.Verbal) { VoiceExam = Exam.TryFindVoiceExam(); }
        }

        /// <summary>
        /// Main exam that placements are made against; set once in the constructor.
        /// </summary>
        public DatExams Exam { get; private set; }

        /// <summary>
        /// Second exam placed with the same station items. It is null unless the form is verbal and
        /// TryFindVoiceExam returned an exam.
        /// </summary>
        public DatExams VoiceExam { get; private set; }

        /// <summary>
        /// Назначение участников пере станциями
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="participant"></param>
        /// <param name="station"></param>
        public virtual void Appiontment(AppointmentFactory factory, Guid[] participant, Guid station)
        {
            // Throws by default, so a subclass that does not override this manual overload fails
            // loudly when called through it.
            throw new ArgumentException("Метод должен быть переопределен");
        }

        /// <summary>
        /// Назначение автоматическое участников пере станциями
        /// </summary>
        /// <param name="factory"></param>
        /// <param name="automaticEntities"></param>
        public virtual void Appiontment(AppointmentFactory factory, List<PPEAutomaticEntity> automaticEntities)
        {
            // Same throwing default for the automatic overload; AppointmentAutomatic overrides
            // only this one.
            throw new ArgumentException("Метод должен быть переопределен");
        }

        /// <summary>
        /// Resolved from the container on every access. Used to choose between the MSSQL path and
        /// the other path.
        /// </summary>
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

        /// <summary>
        /// Also resolved on every access. Supplies the RegionCode written by the MSSQL inserts.
        /// </summary>
        protected static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
    }

    /// <summary>
    /// Automatic placement driven by per-station item lists. Set ReplaceAppointment before calling
    /// Appiontment to clear earlier placements first.
    /// </summary>
    class AppointmentAutomatic : AppointmentMethod
    {
        /// <summary>
        /// Firebird-style "first {0}" selection of up to N participant exams of one school and
        /// class. It picks only rows that have no placement for this exam and DeleteType 0. The
        /// count goes into the text with string.Format; the rest is bound as parameters. GROUP BY
        /// keeps each ParticipantsExamsID once.
        /// </summary>
        private const string FBSelectByClass_Query
            = @"SELECT first {0} pe.ParticipantsExamsID 
			FROM rbd_Participants p
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
					AND pe.ExamGlobalID = pes.ExamGlobalID 
			WHERE pes.ParticipantsExamsOnStationID IS NULL AND pe.ExamGlobalID = :examGlobalId
				 AND p.SchoolRegistration = :schoolId AND p.pClass = :pClass and p.DeleteType = 0
			group by pe.ParticipantsExamsID";

        /// <summary>
        /// Same selection without the class filter, for a whole school.
        /// </summary>
        private const string FBSelectBySchool_Query
            = @"
            SELECT first {0} pe.ParticipantsExamsID 
			FROM rbd_Participants p 
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
					AND pe.ExamGlobalID = pes.ExamGlobalID 
			WHERE pes.ParticipantsExamsOnStationID IS NULL AND pe.ExamGlobalID = :examGlobalId
				 AND p.SchoolRegistration = :schoolId and p.DeleteType = 0
			group by pe.ParticipantsExamsID";

        /// <summary>
        /// MSSQL form that selects the same unplaced participant exams as the class query and
        /// inserts up to {0} of them in one statement, with newid() for IDs and GETDATE() for both
        /// dates. There is no ORDER BY, so which rows TOP picks is not fixed.
        /// </summary>
        private const string SQLInsertByClass_Query
            = @"
            INSERT INTO rbd_ParticipantsExamsOnStation 
            (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, Region,CreateDate,UpdateDate)
            SELECT top {0}
                newid(),
                :examGlobalId, 
                pe.ParticipantsExamsID,
                :stationExamsId,
                :regionId, GETDATE(),GETDATE()
			FROM rbd_Participants p
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
					AND pe.ExamGlobalID = pes.ExamGlobalID 
			WHERE pes.ParticipantsExamsOnStationID IS NULL AND pe.ExamGlobalID = :examGlobalId
				 AND p.SchoolRegistration = :schoolId AND p.pClass = :pClass and p.DeleteType = 0
			group by pe.ParticipantsExamsID";

        /// <summary>
        /// School-wide counterpart of the class insert above.
        /// </summary>
        private const string SQLInsertBySchool_Query
            = @"
            INSERT INTO rbd_ParticipantsExamsOnStation 
            (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, Region,CreateDate,UpdateDate)
            SELECT top {0}
                newid(),
                :examGlobalId, 
                pe.ParticipantsExamsID,
                :stationExamsId,
                :regionId, GETDATE(),GETDATE()
			FROM rbd_Participants p
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
					AND pe.ExamGlobalID = pes.ExamGlobalID 
			WHERE pes.ParticipantsExamsOnStationID IS NULL AND pe.ExamGlobalID = :examGlobalId
				 AND p.SchoolRegistration = :schoolId and p.DeleteType = 0
			group by pe.ParticipantsExamsID";

        /// <summary>
        /// Deletes, by placement ID, every placement for this exam held by non-deleted participants
        /// of one school, at any station, not only the stations in the current call. {0} takes an
        /// optional extra condition.
        /// </summary>
        private const string DeleteBase_Query
            = @"
			DELETE FROM rbd_ParticipantsExamsOnStation WHERE ParticipantsExamsOnstationID IN (
			SELECT DISTINCT pes.ParticipantsExamsOnstationID
			FROM rbd_Participants p
			JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
			JOIN rbd_ParticipantsExamsOnStation pes ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
				AND pe.ExamGlobalID = pes.ExamGlobalID
			WHERE pe.ExamGlobalID = :examGlobalId
				 AND p.SchoolRegistration = :schoolId 
				 {0} 
				 AND p.DeleteType = 0)";

        /// <summary>
        /// Built once; adds the class condition, which is later bound to the upper-cased class.
        /// </summary>
        private static readonly string DeleteByClass_Query = string.Format(DeleteBase_Query,
                                                                           "AND p.pClass = :pClass");

        /// <summary>
        /// No extra condition is added, so the whole school is cleared.
        /// </summary>
        private static readonly string DeleteBySchool_Query = string.Format(DeleteBase_Query, String.Empty);

        /// <summary>
        /// When true, earlier placements of each named school, class or participant set are deleted
        /// before inserting. This frees those participants for the "not yet placed" filter of the
        /// insert queries.
        /// </summary>
        public bool ReplaceAppointment;

        public AppointmentAutomatic(DateTime? date, int subjectCode, GiaForm giaForm)
            : base(date, subjectCode, giaForm)
        {
        }

        /// <summary>
        /// Runs the main exam and then the voice exam inside one transaction scope. Each pass
        /// returns only the placement IDs it newly created, and these are appended to the factory
        /// list.
        /// </summary>
        public override void Appiontment(AppointmentFactory factory, List<PPEAutomaticEntity> automaticEntities)
        {
            using (new TransactionScope())
            {
                var addItem = Appiontment(factory, automaticEntities, Exam);
                factory.PartisipantOnStationList.AddRange(addItem);
                if (VoiceExam != null)
                {
                    addItem = Appiontment(factory, automaticEntities, VoiceExam);
                    factory.PartisipantOnStationList.AddRange(addItem);
                }
            }
        }

        /// <summary>
        /// Returns the placements for this exam at the given stations that exist after the run but
        /// did not before. Example: the stations held {A,B}; a replace deletes B and inserts C and
        /// D; the result is {C,D}, and deleted IDs are not reported.
        /// </summary>
        private IEnumerable<Guid> Appiontment(AppointmentFactory factory, List<PPEAutomaticEntity> automaticEntities,
                                              DatExams exam)
        {
            using (new TransactionScope())
            {
                var stationIds = automaticEntities.Select(c => c.PPEId).ToArray();
                // Snapshot taken before any delete or insert, so that the final difference yields
                // only the new rows.
                var oldItemsOnStation = RbdParticipantsExamsOnStation.FindAllIDByStations(stationIds, exam.ExamGlobalID);
                // These sets clear each school, and each (school, upper-cased class) pair, at most
                // once per exam pass. Without them, a later station naming the same school would
                // delete the placements just inserted for an earlier station.
                var replacedSchools = new HashSet<Guid>();
                var replacedClasses = new HashSet<KeyValuePair<Guid, string>>();
                var participantsReplaced = false;


                foreach (var automaticEntity in automaticEntities)
                {
                    // Items equal in id, class, type and count collapse into one group, so
                    // duplicates give one insert. Example: two items (school S, School, 5) form
                    // one group and yield 5 placements; adding (S, School, 3) forms a second group
                    // that adds up to 3 more.
                    var appEntities = automaticEntity.Items.GroupBy(p => new { p.ItemId, p.PClass, p.ItemType, p.ItemCount })
                        .Select(g => g);
                    // Station-exam record for this station and exam, shared by every insert made
                    // for this station.
                    var stationExams = factory.GetPPEOnExam(automaticEntity.PPEId, exam);

                    foreach (var appEntity in appEntities)
                    {
                        switch (appEntity.Key.ItemType)
                        {
                            case ParticipantAppointmentTypeOrder.School:
                                // The delete must come before the insert, because the insert only
                                // picks participant exams that have no placement for this exam.
                                if (ReplaceAppointment && replacedSchools.Add(appEntity.Key.ItemId)) DeleteBySchool(appEntity.Key.ItemId, exam.ExamGlobalID);
                                InsertBySchool(appEntity.Key.ItemId, exam.ExamGlobalID, stationExams,
                                               appEntity.Key.ItemCount);
                                break;
                            case ParticipantAppointmentTypeOrder.Class:
                                // The class key is upper-cased, as is the pClass bound in
                                // DeleteByClass and in the class inserts, so "5a" and "5A" count
                                // as one class here.
                                if (ReplaceAppointment && replacedClasses.Add(new KeyValuePair<Guid, string>(appEntity.Key.ItemId, appEntity.Key.PClass.ToUpper())))
                                    DeleteByClass(appEntity.Key.ItemId, exam.ExamGlobalID, appEntity.Key.PClass);

                                InsertByClass(appEntity.Key.ItemId, exam.ExamGlobalID, stationExams, appEntity.Key.PClass,
                                              appEntity.Key.ItemCount);
                                break;
                        }
                    }

                    // Only the first group's type decides whether this station gets the
                    // participant branch. In that branch, the ItemIds of all groups of the station
                    // are used.
                    if (appEntities.FirstOrDefault().Key.ItemType == ParticipantAppointmentTypeOrder.Participant)
                    {
                        if (ReplaceAppointment && !participantsReplaced)
                        {
                            // Removes earlier placements for this exam of every item id across all
                            // stations in the call, not only this station. It runs only once, for
                            // the first such station in the loop.
                            participantsReplaced = true;
                            using (new TransactionScope())
                            {
                                var examIds = new[] { exam.ExamGlobalID };
                                RbdParticipantsExamsOnStation.DeleteByParticipantAndExam(
                                    automaticEntities.Select(n => n.Items).SelectMany(p => p, (p, ff) => ff.ItemId),
                                    examIds);
                            }
                        }

                        // Here ItemIds are used as participant exam IDs. Unlike the school and
                        // class inserts, this branch applies no count limit and no "not yet
                        // placed" filter.
                        var participants = RbdParticipantsExams.FindAllByParticipantsExams(appEntities.Select(x => x.Key.ItemId).ToArray(), exam.ExamGlobalID);

                        foreach (var participant in participants)
                        {
                            // Rows are created one by one through ActiveRecord, one for each
                            // participant exam found.
                            new RbdParticipantsExamsOnStation()
                            {
                                Id = Guid.NewGuid(),
                                ParticipantExam = participant,
                                StationExam = stationExams,
                            }.Create();
                        }
                    }
                }

                // Re-read after all stations have been processed, so the result covers every
                // station in the call.
                var newItemOnStation = RbdParticipantsExamsOnStation.FindAllIDByStations(stationIds, exam.ExamGlobalID);

                // Except is a set difference: duplicates are dropped and order follows the new
                // list.
                return newItemOnStation.Except(oldItemsOnStation);
            }
        }


        private static void InsertBySchool(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, long itemCount)
        {
            // Chooses by connection type: MSSQL gets the single INSERT...SELECT, and any other
            // type gets the select-then-create path.
            if (ConfigService.ConnectionType == ConnectionType.Mssql)
                SQLInsertBySchool(schoolId, examGlobalId, stationExams, itemCount);
            else
                FBInsertBySchool(schoolId, examGlobalId, stationExams, itemCount);
        }

        private static void SQLInsertBySchool(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, long itemCount)
        {
            // itemCount goes into the TOP clause through string.Format. School, exam, station-exam
            // and region are bound as parameters.
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, string.Format(
                SQLInsertBySchool_Query, itemCount));
            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);
            query.SetParameter("stationExamsId", stationExams.Id);
            query.SetParameter("regionId", Key.RegionCode);
            query.Execute();
        }

        private static void FBInsertBySchool(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, long itemCount)
        {
            // Reads IDs only. Each row is then created through ActiveRecord, loading its
            // participant exam with Find.
            var query = new SimpleQuery<Guid>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, string.Format(
                FBSelectBySchool_Query, itemCount));

            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);

            var result = query.Execute();

            // Creates at most itemCount rows, or fewer if fewer participants remain unplaced.
            foreach (var participantsExamsId in result)
            {
                new RbdParticipantsExamsOnStation
                {
                    Id = Guid.NewGuid(),
                    ExamGlobalID = examGlobalId,
                    ParticipantExam = RbdParticipantsExams.Find(participantsExamsId),
                    StationExam = stationExams
                }.Create();
            }
        }

        /// <summary>
        /// Same dispatch as InsertBySchool, plus the class filter.
        /// </summary>
        private static void InsertByClass(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, string pClass, long itemCount)
        {
            if (ConfigService.ConnectionType == ConnectionType.Mssql)
                SQLInsertByClass(schoolId, examGlobalId, stationExams, pClass, itemCount);
            else
                FBInsertByClass(schoolId, examGlobalId, stationExams, pClass, itemCount);
        }

        /// <summary>
        /// Clears this class's placements for the exam at every station before they are inserted
        /// again.
        /// </summary>
        private static void DeleteByClass(Guid schoolId, int examGlobalId, string pClass)
        {
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, DeleteByClass_Query);
            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);
            query.SetParameter("pClass", pClass.ToUpper());
            query.Execute();
        }

        /// <summary>
        /// School-wide clear, used only once per school in each exam pass.
        /// </summary>
        private static void DeleteBySchool(Guid schoolId, int examGlobalId)
        {
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, DeleteBySchool_Query);
            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);
            query.Execute();
        }


        /// <summary>
        /// Class version of SQLInsertBySchool; pClass is bound upper-cased.
        /// </summary>
        private static void SQLInsertByClass(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, string pClass, long itemCount)
        {
            var query = new SimpleQuery<object>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, string.Format(
                SQLInsertByClass_Query, itemCount));

            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);
            query.SetParameter("stationExamsId", stationExams.Id);
            query.SetParameter("pClass", pClass.ToUpper());
            query.SetParameter("regionId", Key.RegionCode);
            query.Execute();
        }

        /// <summary>
        /// Class version of FBInsertBySchool, with pClass bound upper-cased.
        /// </summary>
        private static void FBInsertByClass(Guid schoolId, int examGlobalId, RbdStationsExams stationExams, string pClass, long itemCount)
        {
            var query = new SimpleQuery<Guid>(typeof(RbdParticipantsExamsOnStation), QueryLanguage.Sql, string.Format(
                FBSelectByClass_Query, itemCount));

            query.SetParameter("schoolId", schoolId);
            query.SetParameter("examGlobalId", examGlobalId);
            query.SetParameter("pClass", pClass.ToUpper());
            var result = query.Execute();

            foreach (var participantsExamsId in result)
            {
                var onStation = new RbdParticipantsExamsOnStation
                {
                    Id = Guid.NewGuid(),
                    ExamGlobalID = examGlobalId,
                    ParticipantExam = RbdParticipantsExams.Find(participantsExamsId),
                    StationExam = stationExams
                }; onStation.Create();
            }
        }

    }

}
