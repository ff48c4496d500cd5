/*
 * Builds a per-station worker-control report for one exam date and test type in the current
 * region. A native SQL query returns each station with its government and area, the number of
 * distinct participants distributed to it and the number of distinct auditoriums for the selected
 * exams. Per-position worker counts from SharedData are then attached to each row. Organizer
 * shortages from the seating algorithm are summed into ManagerRoomWant. Key and Locker are
 * resolved from the container on each access.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.BL;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Interfaces;
using System.Windows;

namespace RBD.Client.Reporting
{
    class WorkerControlReport
    {
        /// <summary>
        /// Resolved from the container on every read; its RegionCode is bound to the :region
        /// parameter of the query.
        /// </summary>
        static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Ишчиларнинг бир имтиҳонли назорат қилиш схемаси.
        /// </summary>
        public static WorkerControlItem[] GetItems(String examdate, int[] examId, Guid? moyo, Guid? ate, RBD.Common.Enums.TestTypeCode testType, Control owner)
        {
            // exam is set only when exactly one id is passed. With several ids it stays null, so
            // the worker lookup and the shortage filter below cover all exams of the date. For
            // example, {12} gives exam 12, while {12, 15} gives null.
            int? exam = null;
            if (examId.Length == 1)
                exam = examId[0];
           

            // B1 lists distinct non-deleted stations in the region that have any exam on the date
            // with the test type, without filtering by examIds. A1 and A2 count only the listed
            // exams and are left-joined, so a station with no distribution or no rooms still
            // appears, with 0 from COALESCE. The {0} and {1} slots add the government and area
            // filters only when moyo and ate have values, and "1 = 1" lets each slot start with
            // "and".
            var q1 =
                new Castle.ActiveRecord.Queries.SimpleQuery<WorkerControlItem>(
                    typeof(RbdSchools), Castle.ActiveRecord.Queries.QueryLanguage.Sql, String.Format(@"
                select
                    G.GovernmentID GovernmentId,
                    cast(G.GovernmentCode as varchar(100)) as GovernmentCode,
                    G.GovernmentName,
                    A.AreaID as AreaId,
                    cast(A.AreaCode as varchar(100)) as AreaCode,
                    A.AreaName,
	                B1.StationID as StationId,
	                cast(B1.StationCode as varchar(100)) as StationCode,
	                B1.StationName,
                    COALESCE(A1.PeopleDistributed, 0) as PeopleDistributed,
                    COALESCE(A2.AudCount, 0) as RoomSet
                from 
                    (
                        select
                            distinct 
                            ST.StationID,
                            ST.StationCode,
                            ST.StationName,
                            ST.AreaID,
                            ST.GovernmentID
                        from
	                        rbd_Stations ST
                            inner join rbd_StationsExams SE on SE.StationID = ST.StationID
                            inner join dat_Exams IE on IE.ExamGlobalID = SE.ExamGlobalID
                        where
	                        ST.DeleteType = 0                            
	                        and ST.REGION = :region and IE.ExamDate = :examdate and IE.testTypecode = :testType
                    ) B1
                    inner join rbd_Areas A on A.AreaID = B1.AreaID
                    inner join rbd_Governments G on G.GovernmentID = B1.GovernmentID
                    left join 
                    (
    	                select
        	                IST.StationID,
                            count(distinct cast(IP.ParticipantID as varchar(100))) as PeopleDistributed
                        from 
        	                rbd_Participants IP
                            inner join rbd_ParticipantsExams IPE on IPE.ParticipantID = IP.ParticipantID
                            inner join dat_Exams IE on IE.ExamGlobalID = IPE.ExamGlobalID
                            inner join rbd_StationsExams ISE on ISE.ExamGlobalID = IE.ExamGlobalID
                            inner join rbd_Stations IST on IST.StationID = ISE.StationID
                            inner join rbd_ParticipantsExamsOnStation IPES on IPES.StationsExamsID = ISE.StationsExamsID and IPES.ParticipantsExamsID = IPE.ParticipantsExamsID
                        where
        	                IP.DeleteType = 0 and IST.DeleteType = 0
                            and IP.Region = :region and IE.ExamDate = :examdate and IE.ExamGlobalID in (:examIds) 
                        group by IST.StationID
                    ) A1 on A1.StationID = B1.StationID
                    left join 
                    (
    	                select
        	                IST.StationID,
                            count(distinct cast(ISEA.AuditoriumID as varchar(100))) as AudCount
                        from 
                            dat_Exams IE
                            inner join rbd_StationsExams ISE on ISE.ExamGlobalID = IE.ExamGlobalID
                            inner join rbd_Stations IST on IST.StationID = ISE.StationID
                            inner join rbd_StationExamAuditory ISEA on ISEA.StationsExamsID = ISE.StationsExamsID
                        where
        	                IST.DeleteType = 0
                            and IST.REGION = :region and IE.ExamDate = :examdate and IE.ExamGlobalID in (:examIds) 
                        group by IST.StationID
                    ) A2 on A2.StationID = B1.StationID
                where
                    1 = 1
                    {0}
                    {1}
            ", moyo.HasValue ? " and G.GovernmentID = :moyo " : string.Empty, ate.HasValue ? " and A.AreaID = :ate " : string.Empty));

            q1.SetParameter("region", Key.RegionCode);
            q1.SetParameter("examdate", examdate);
            q1.SetParameterList("examIds", examId);
            q1.SetParameter("testType", testType);
            // These parameters are bound only when their filter text was put into the SQL, which
            // keeps the bound names in step with the placeholders.
            if (moyo.HasValue) q1.SetParameter("moyo", moyo.Value);
            if (ate.HasValue) q1.SetParameter("ate", ate.Value);
            // AliasToBean fills the WorkerControlItem property whose name matches each column
            // alias, so the aliases in the SQL must stay equal to the property names.
            q1.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof(WorkerControlItem)));
            var q1Result = q1.Execute();


            // Worker counts for the same date and filters; a null exam asks for every exam of the
            // date.
            var q2Result = SharedData.WorkerOnStationExam.GetAll(exam, examdate, moyo, ate);

            // Ordering by code gives every station's Positions list the same order, with one entry
            // per dictionary position.
            var positions = RbdcDictionary<RbdcSWorkerPositions>.FindAll().OrderBy(x => x.SWorkerPositionCode);

            // Each station row is copied and given its Positions. WorkersCount adds every q2 row
            // with the same station and position code, and is 0 when none match. For example, two
            // matching rows with 3 and 2 workers give 5.
            var q3Result = q1Result.Select(station => new WorkerControlItem
            {
                GovernmentId = station.GovernmentId,
                GovernmentCode = station.GovernmentCode,
                GovernmentName = station.GovernmentName,
                AreaId = station.AreaId,
                AreaCode = station.AreaCode,
                AreaName = station.AreaName,
                StationId = station.StationId,
                StationCode = station.StationCode,
                StationName = station.StationName,
                PeopleDistributed = station.PeopleDistributed,
                RoomSet = station.RoomSet,
                Positions = positions.Select(position => new WorkerOnStationExamItem
                {
                    PositionCode = position.SWorkerPositionCode,
                    StationId = station.StationId,
                    WorkersCount = q2Result.Exists(c => c.PositionCode == position.SWorkerPositionCode && c.StationId == station.StationId) ? q2Result.Where(c => c.PositionCode == position.SWorkerPositionCode && c.StationId == station.StationId).Sum(c => c.WorkersCount) : 0
                }).ToList()
            }).ToArray();

            // Room-manager shortages are calculated only for the organizers in the room
            // (Organizer).
            var filter = new BL.SWorkersSeatingAlgorithms.ExamMainControlFake(examdate, moyo, ate, testType);
            // Runs the seating check for Organizer positions only, with the same date, test type
            // and filters, so that room shortages can be read per station.
            var stations = BL.SWorkersSeatingAlgorithms.FindStationsSync(new BL.SWorkersSeatingAlgorithms.StationWorkerParams { examFilter = filter, workerPositionCode = RBD.Common.Enums.WorkerPositionCode.Organizer }, owner);
            foreach (var item in q3Result)
            {
                // When Locker reports IsPPEInSeat for a station on this date, the station is
                // skipped and keeps its default ManagerRoomWant. The date text is parsed with
                // Convert.ToDateTime.
                if (Locker.IsPPEInSeat(item.StationId, Convert.ToDateTime(examdate)))
                    continue;

                var station = stations.FirstOrDefault(x => x.StationID == item.StationId);
                // A needs entry is counted when its ExamIds share an exam with the filter, and, if
                // a single exam was chosen, also contain that exam. ManagerRoomWant is the sum of
                // NotEnough over the counted entries. A station missing from the seating result
                // keeps its default.
                if (station != null)
                    item.ManagerRoomWant = station.WorkerNeeded.Where(x => filter.Exams.Intersect(x.ExamIds).Any()).Where(x => !exam.HasValue || x.ExamIds.Contains(exam.Value)).Sum(x => x.NotEnough);
            }

            // Rows keep the order in which the SQL query returned them.
            return q3Result;
        }

        /// <summary>
        /// Resolved from the container on every read; used above to skip stations whose seating is
        /// reported as locked.
        /// </summary>
        static ILocker Locker
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ILocker>();
            }
        }
    }
}
