/*
 * Builds a report query listing station staff in three fixed positions who work on the given exams
 * and whose own subject matches the exam's subject. Execute returns an empty array when no
 * stations are given or the exam is not Ege; otherwise the base class runs the SQL below. The
 * properties marked Parameter carry the same names as the SQL placeholders.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;
using RBD.Common.Enums;

namespace RBD.Client.Domain.SeatingQueries
{
    /// <summary>
    /// Lists tutors, PSO and OIV staff of the given stations whose subject matches the exam, only
    /// for ЕГЭ (Ege) exams.
    /// </summary>
    public class GetStationWorkerPositionWithSpecQuery : ReportBaseQuery<WorkerPositionEntity>
    {
        public GetStationWorkerPositionWithSpecQuery(int[] examGlobalIds, Guid[] stationIds)
        {
            StationIds = stationIds;
            ExamGlobalIds = examGlobalIds;
        }

        protected override WorkerPositionEntity[] Execute(Castle.ActiveRecord.Queries.SimpleQuery<WorkerPositionEntity> query)
        {
            // Skips the database when no stations are passed, so the SQL never gets an empty
            // station list.
            if (!StationIds.Any())
                return new WorkerPositionEntity[0];
            // Only the first exam found decides the type check; if none is found, First throws.
            var exam = DatExams.FindAll(ExamGlobalIds).First();
            if (exam.SubjectCode.TestTypeCode != (int)TestTypeCode.Ege)
                return new WorkerPositionEntity[0];
            return base.Execute(query);
        }
        protected override string Query
        {
            get
            {
                // A worker's subject counts as matching when its name and the exam subject's name
                // agree in their first eight characters. So two names sharing only a common
                // eight-letter prefix also match. Distinct collapses the repeat rows that arise
                // when several of a worker's subjects match.
                return @"select distinct p.SWorkerPositionName,
	w.Surname,
	w.Name,
	w.SecondName,
	sbj.SubjectCode,
	sbj.SubjectName,
	se.StationID
from rbd_StationsExams se 
join rbd_StationWorkerOnExam swoe on swoe.StationsExamsID = se.StationsExamsID
join rbd_StationWorkers w on w.StationWorkerID = swoe.StationWorkerId
join rbdc_SWorkerPositions p on p.SWorkerPositionID = swoe.SWorkerPositionID
join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
join dat_Subjects sbj on sbj.SubjectCode = e.SubjectCode
join rbd_StationWorkersSubjects ws on ws.StationWorkerID = swoe.StationWorkerId
join dat_Subjects sbj2 on sbj2.SubjectCode = ws.SubjectCode
where swoe.SWorkerPositionID in (:WorkerPositionCodes)
	and left(sbj.SubjectName, 8) = left(sbj2.SubjectName, 8)
	and se.StationID in (:StationIds)
    and e.TestTypeCode = :TestTypeCode
	and e.ExamGlobalID in (:ExamGlobalIds)";
            }
        }

        [Parameter]
        public int[] ExamGlobalIds { get; private set; }

        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// Fixed to Ege so the SQL filter agrees with the check in Execute.
        /// </summary>
        [Parameter]
        public TestTypeCode TestTypeCode
        {
            get
            {
                return TestTypeCode.Ege;
            }
        }

        /// <summary>
        /// Tutor, Pso and Oiv fill the position filter; staff in any other position are left out.
        /// </summary>
        [Parameter]
        public WorkerPositionCode[] WorkerPositionCodes
        {
            get
            {
                return new[]
                    {
                        WorkerPositionCode.Tutor, 
                        WorkerPositionCode.Pso,
                        WorkerPositionCode.Oiv
                    };
            }
        }
    }

    /// <summary>
    /// Holds one result row, with one property per selected column.
    /// </summary>
    public class WorkerPositionEntity
    {
        public string SWorkerPositionName { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string SubjectName { get; set; }
        public int SubjectCode { get; set; }
        public Guid StationId { get; set; }
    }
}
