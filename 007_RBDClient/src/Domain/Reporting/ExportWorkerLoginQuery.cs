/*
 * Selects station workers for a login export. Each worker has DeleteType 0 and meets one of three
 * tests: it holds position 7, it is appointed with position 7 to an exam with TestTypeCode 4, or
 * it already has a login row. BeforeGetQuery adds optional filters by government, area, school and
 * worker. Rows land in ExportWorkerLoginDto, which the VALNOREN export shares.
 */
using System;
using System.Linq;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Reporting
{
    public class ExportWorkerLoginQuery: ReportBaseQuery<ExportWorkerLoginDto>
    {
        protected override string Query
        {
            get
            {
                // The left joins keep workers that lack a government, login, password or school. A
                // worker with several logins or passwords yields one row per combination.
                return @"select w.StationWorkerID, 
	w.Surname, 
	w.Name, 
	w.SecondName,
	g.GovernmentCode,
	l.WorkerLoginPPEID,
	l.IsActive,
	p.WorkerPassPPEID
from rbd_StationWorkers w
left join rbd_Governments g on g.GovernmentID = w.GovernmentID
left join usr_WorkerLoginPPE l on l.StationWorkerID = w.StationWorkerID
left join usr_WorkerPassPPE p on p.WorkerLoginPPEID = l.WorkerLoginPPEID
left join rbd_Schools s on s.SchoolID = w.SchoolID
where w.DeleteType = 0
	and (exists(select * 
			from rbd_StationWorkersPositions pos
			where pos.StationWorkerID = w.StationWorkerID
				and pos.SWorkerPositionID = 7)
		or exists(select * 
			from rbd_StationWorkerOnExam swoe
			join rbd_StationsExams se on se.StationsExamsID = swoe.StationsExamsID
			join dat_Exams e on e.ExamGlobalID = se.ExamGlobalID
			where swoe.StationWorkerID = w.StationWorkerID
				and swoe.SWorkerPositionID = 7
				and e.TestTypeCode = 4)
        or l.StationWorkerID is not null)
    {0} {1} {2} {3}";
            }
        }

        /// <summary>
        /// Each null or empty array skips its filter. The area filter tests s.AreaFK through the
        /// optional school join. So when AreaIds is given, a worker without a school is excluded,
        /// because its AreaFK is null.
        /// </summary>
        protected override void BeforeGetQuery()
        {
            SetStrParam(0, GovernmentIds != null && GovernmentIds.Any(), "AND w.GovernmentID in (:GovernmentIds)");
            SetStrParam(1, AreaIds != null && AreaIds.Any(), "AND s.AreaFK in (:AreaIds)");
            SetStrParam(2, SchoolIds != null && SchoolIds.Any(), "and w.SchoolID in (:SchoolIds)");
            SetStrParam(3, WorkerIds != null && WorkerIds.Any(), "and w.StationWorkerID in (:WorkerIds)");
        }

        [Parameter] public Guid[] GovernmentIds { get; set; }
        [Parameter] public Guid[] AreaIds { get; set; }
        [Parameter] public Guid[] SchoolIds { get; set; }
        /// <summary>
        /// WorkerIds only narrows the set; the position-or-login condition in the query still
        /// applies to the listed workers.
        /// </summary>
        [Parameter] public Guid[] WorkerIds { get; set; }
    }

    /// <summary>
    /// Shared by both login exports; the VALNOREN query leaves GovernmentCode unset.
    /// </summary>
    public class ExportWorkerLoginDto
    {
        /// <summary>
        /// Гуид работника ППЭ
        /// </summary>
        public Guid StationWorkerId { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Код субъекта
        /// </summary>
        public int? GovernmentCode { get; set; }

        /// <summary>
        /// гуид логина
        /// </summary>
        public Guid? WorkerLoginPpeid { get; set; }

        /// <summary>
        /// Логин активен
        /// </summary>
        public bool? IsActive { get; set; }

        /// <summary>
        /// гуид пароля
        /// </summary>
        public Guid? WorkerPassPpeid { get; set; }
    }
}
