/*
 * Query object that loads the change history of every auditorium belonging to one station from
 * rbd_Auditoriums_Log into AuditoriumLogEntity rows. The constructor sets StationId, whose
 * [Parameter] property supplies :StationId.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Logging.Stations
{
    public class AuditoriumsLogQuery : ReportBaseQuery<AuditoriumLogEntity>
    {
        public AuditoriumsLogQuery(Guid stationId)
        {
            StationId = stationId;
        }

        protected override string Query
        {
            get
            {
				// No ORDER BY, so rows arrive in whatever order the database returns; the last six
				// columns are the log metadata (history date, application, login, action,
				// computer).
				return @"SELECT AuditoriumID,
		                    AuditoriumCode,
		                    AuditoriumName,
		                    RowsCount,
		                    ColsCount,
		                    OrganizerOrder,
		                    DeleteType,
		                    LimitPotencial,
		                    ExamForm,
		                    VideoControl,
		                    IsLab,
		                    HistoryDate,
		                    AppName,
		                    AppLogin,
		                    ActionType,
		                    ComputerName,
		                    ComputerLogin
                    FROM rbd_Auditoriums_Log
                    WHERE StationID = :StationId";
            }
        }

        /// <summary>
        /// Bound by name to :StationId in the query text.
        /// </summary>
        [Parameter]
        public Guid StationId { get; set; }
    }
}
