/*
 * Reads the change history of one station worker from rbd_StationWorkers_Log, adding document
 * type, government, school, position and education type names from lookup tables.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Logging.Workers
{
    public class WorkerLogQuery : ReportBaseQuery<WorkerLogEntity>
    {
        /// <summary>
        /// The id given here is bound to :StationWorkerId. The property has a public setter, so it
        /// can be changed after construction.
        /// </summary>
        public WorkerLogQuery(Guid stationWorkerId)
        {
            StationWorkerId = stationWorkerId;
        }

        protected override string Query
        {
            get
            {
                // Every lookup is a LEFT JOIN, so a log row whose code or id has no match is still
                // returned, with a null name. There is no ORDER BY, so this query does not fix the
                // order of the history rows.
                return @"SELECT dt.DocumentTypeName,
		                    sw.StationWorkerCode,
		                    sw.Surname,
		                    sw.Name,
		                    sw.SecondName,
		                    sw.DocumentSeries,
		                    sw.DocumentNumber,
		                    sw.Sex,
		                    sw.BirthYear,
		                    sw.SchoolPosition,
		                    sw.NotSchoolJob,
		                    sw.DeleteType,
		                    g.GovernmentName,
		                    sc.SchoolName,
		                    wp.SWorkerPositionName,
		                    sw.PrecedingYear,
		                    sw.Seniority,
		                    et.EduTypeName,
		                    sw.SWorkerCategory,
		                    sw.Phones,
		                    sw.Mails,
                            sw.HistoryDate,
		                    sw.AppName,
		                    sw.AppLogin,
		                    sw.ActionType,
		                    sw.ComputerName,
		                    sw.ComputerLogin
                    FROM rbd_StationWorkers_Log sw
                    LEFT JOIN rbdc_DocumentTypes dt ON dt.DocumentTypeCode = sw.DocumentTypeCode
                    LEFT JOIN rbd_Governments g ON sw.GovernmentID = g.GovernmentID
                    LEFT JOIN rbd_Schools sc ON sc.SchoolID = sw.SchoolID
                    LEFT JOIN rbdc_SWorkerPositions wp ON sw.WorkerPositionID = wp.SWorkerPositionID
                    LEFT JOIN rbdc_EducationTypes et ON et.EduTypeID = sw.EducationTypeID
                    WHERE StationWorkerID = :StationWorkerId";
            }
        }

        [Parameter]
        public Guid StationWorkerId { get; set; }
    }
}
