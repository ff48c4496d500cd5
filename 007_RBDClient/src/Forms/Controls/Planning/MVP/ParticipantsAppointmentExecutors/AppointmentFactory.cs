/*
 * Carries out participant-to-station appointments through an AppointmentMethod and records what
 * each run creates so it can be undone. Each Appiontment call clears the records and then lets the
 * method call back into GetPPEOnExam and add to PartisipantOnStationList. GetPPEOnExam finds or
 * auto-creates the station-exam link and caches its id per station/exam pair. UndoAppontment
 * deletes the recorded rows and rolls back the created links. AppiontmentCancelPPE instead removes
 * appointments for chosen stations directly with SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.Planning.MVP.ParticipantsAppointmentExecutors
{
    class AppointmentFactory
    {
        /// <summary>
        /// Ids of participant-on-station records created in the current run; UndoAppontment deletes
        /// exactly these.
        /// </summary>
        public readonly List<Guid> PartisipantOnStationList = new List<Guid>();
        /// <summary>
        /// Ids of station-exam links auto-created by GetPPEOnExam, passed to
        /// RbdStationsExams.RollbackAppoint on undo.
        /// </summary>
        protected readonly List<Guid> StationExamsList = new List<Guid>();
        protected Dictionary<int, Guid> StationExamsCache = new Dictionary<int, Guid>();

        /// <summary>
        /// Only the two id lists count; a filled StationExamsCache alone leaves this false.
        /// </summary>
        public bool HasCache { get { return StationExamsList.Count + PartisipantOnStationList.Count > 0; } }


        /// <summary>
        /// Deletion and rollback share one transaction scope, and the lists are emptied only after
        /// the scope is disposed.
        /// </summary>
        public void UndoAppontment()
        {
            using(var transaction = new TransactionScope())
            {
                ActiveRecordBase<RbdParticipantsExamsOnStation>.DeleteAll(PartisipantOnStationList);
                RbdStationsExams.RollbackAppoint(StationExamsList.ToArray());
                StationExamsCache.Clear();
            }
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
        }

        /// <summary>
        /// Clearing first means only the most recent run can be undone.
        /// </summary>
        public void Appiontment(AppointmentMethod method, Guid[] participant, Guid station)
        {
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
            StationExamsCache.Clear();
            method.Appiontment(this, participant, station);
        }

        public void Appiontment(AppointmentMethod method, List<PPEAutomaticEntity> automaticEntities)
        {
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
            StationExamsCache.Clear();
            method.Appiontment(this, automaticEntities);
        }

        public RbdStationsExams GetPPEOnExam(Guid stationId, DatExams exam)
        {
           // Operator precedence makes the key 397 ^ ((stationHash + 397) ^ examHash).
           var key = 397 ^  (stationId.GetHashCode()+397 ^ exam.GetHashCode());
           if(StationExamsCache.ContainsKey(key))
           {
               // A cached id is re-read with TryFind, so a link deleted meanwhile falls through to
               // the query below.
               RbdStationsExams answer = RbdStationsExams.TryFind(StationExamsCache[key]);
               if(answer != null)return answer;
           }
           const string hqlstationExam = "select se from RbdStationsExams se where se.Station.Id=:stationId and se.Exam=:exam";
           var q = new ScalarQuery<RbdStationsExams>(typeof(RbdStationsExams), hqlstationExam);
            q.SetParameter("stationId", stationId);
            q.SetParameter("exam", exam);
            RbdStationsExams se = null;
            se = q.Execute();
            if (se != null)
                {
                    StationExamsCache.Add(key, se.Id);
                    return se;
                }
            
            // No link exists yet, so one is created through the station and flushed immediately,
            // and its id is recorded for undo and cached.
            RbdStations station = ActiveRecordBase<RbdStations>.Find(stationId);

            var rbdStationsExams = station.AddExamAutoAppoint(exam);
            rbdStationsExams.SaveAndFlush();
            StationExamsList.Add(rbdStationsExams.Id);
            StationExamsCache.Add(key, rbdStationsExams.Id);
            return rbdStationsExams;
        }
        
        /// <summary>
        /// Отмена распределения выбранного ППЭ
        /// </summary>
        public void AppiontmentCancelPPE(Guid[] stationid, int examGlobalID)
        { 
            //удаляем участников на станции
            string sql = string.Format(@"
                            DELETE FROM rbd_ParticipantsExamsOnStation
                            WHERE ParticipantsExamsOnStationID IN (
                               SELECT 
                                pes.ParticipantsExamsOnStationID
                                FROM rbd_ParticipantsExamsOnStation pes
                                {0}
                                JOIN rbd_StationsExams se ON se.StationsExamsID = pes.StationsExamsID
                                WHERE se.ExamGlobalID = :ExamGlobalID AND se.StationID IN (:StationID) {1}
                            )", Key.IsValnoren ? "" : @" JOIN rbd_ParticipantsExams pe ON pes.ExamGlobalID = pe.ExamGlobalID AND pes.ParticipantsExamsID = pe.ParticipantsExamsID
                                JOIN rbd_Participants p ON pe.ParticipantID = p.ParticipantID
                                JOIN rbd_Schools s ON p.SchoolRegistration = s.SchoolID ",
                           Key.IsValnoren ? "" : "AND s.GovernmentID = :GovernmentID");

            // First removes participant placements on the given stations for the exam; a VALNOREN
            // user's delete has no school or government restriction.
            var getReplacePlaceId = new SimpleQuery<object>(typeof(RbdParticipantsExamPlacesOnStation), QueryLanguage.Sql, sql);
            getReplacePlaceId.SetParameter("ExamGlobalID", examGlobalID);            
            getReplacePlaceId.SetParameterList("StationID", stationid);
            // A non-VALNOREN user only removes participants whose registration school belongs to that
            // user's MOYOId government.
            if (!Key.IsValnoren) getReplacePlaceId.SetParameter("GovernmentID", Key.MOYOId);
            getReplacePlaceId.Execute();            
            
            //удаляем пустые станции с распределения
            string sql1 = @"DELETE FROM rbd_StationsExams
                    WHERE StationsExamsID IN
                    (
	                    SELECT se.StationsExamsID FROM rbd_StationsExams se 
                        LEFT OUTER JOIN rbd_StationExamAuditory sa ON se.StationsExamsID = sa.StationsExamsID AND se.StationID = sa.StationID
	                    LEFT JOIN rbd_StationWorkerOnStation ss ON sa.StationID = ss.StationId
	                    LEFT OUTER JOIN rbd_ParticipantsExamsOnStation pes ON se.StationsExamsID = pes.StationsExamsID AND 
						                                                    se.ExamGlobalID = pes.ExamGlobalID
                        LEFT OUTER JOIN rbd_StationWorkerOnExam swes ON se.StationsExamsID = swes.StationsExamsID
	                    WHERE se.IsAutoAppoint = 1 AND pes.ParticipantsExamsOnStationID IS null
                            AND ss.StationId IS NULL AND sa.StationExamAuditoryID IS null AND swes.StationsExamsID IS null
		                    AND se.ExamGlobalID = :ExamGlobalID AND se.StationID IN (:StationID)
                    )";
            // Runs after the participant delete so that newly emptied links qualify; only
            // auto-appointed links with no participants, auditoriums, station workers or exam
            // workers are removed.
            var deleteStationWoParts = new SimpleQuery<object>(typeof(RbdParticipantsExams), QueryLanguage.Sql, sql1);
            deleteStationWoParts.SetParameter("ExamGlobalID", examGlobalID);            
            deleteStationWoParts.SetParameterList("StationID", stationid);
            deleteStationWoParts.Execute();            
        }

        /// <summary>
        /// StationExamsCache is kept, so cached links stay reusable, but after this HasCache is
        /// false and UndoAppontment has nothing recorded to delete or roll back.
        /// </summary>
        public void ClearCache()
        {
            StationExamsList.Clear();
            PartisipantOnStationList.Clear();
        }

        protected IKeyCode Key
        {
            // The key object is resolved from the container on every access.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
