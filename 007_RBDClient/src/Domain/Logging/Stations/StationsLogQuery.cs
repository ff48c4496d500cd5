/*
 * Query object that loads one station's change history from rbd_Stations_Log into StationLogEntity
 * rows, turning foreign keys into display names by joining the area, government, school,
 * processing-centre and time-zone tables. The constructor sets StationId, which the [Parameter]
 * property binds to :StationId.
 */
using System;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Logging.Stations
{
    public class StationsLogQuery : ReportBaseQuery<StationLogEntity>
    {
        public StationsLogQuery(Guid stationId)
        {
            StationId = stationId;
        }

        protected override string Query
        {
            get
            {
				// Area and government use inner joins, so a log row whose AreaID or GovernmentID
				// has no match is dropped. School, processing centre and time zone use left joins,
				// so a missing one leaves its name null. Results are unordered.
				return @"SELECT a.AreaName,
		                    s.StationCode,
		                    s.StationName,
		                    s.StationAddress,
		                    sc.SchoolName,
		                    g.GovernmentName,
		                    s.sVolume,
		                    s.Phones,
		                    s.Mails,
		                    p.PCenterName,
		                    s.IsTOM,
		                    s.DeleteType,
		                    s.AuditoriumsCount,
		                    s.VideoControl,
		                    s.StationFlags,
		                    tz.TimeZoneName,
		                    s.HistoryDate,
		                    s.AppName,
		                    s.AppLogin,
		                    s.ActionType,
		                    s.ComputerName,
		                    s.ComputerLogin
                    FROM rbd_Stations_Log s
                    JOIN rbd_Areas a ON a.AreaID = s.AreaID
                    JOIN rbd_Governments g ON s.GovernmentID = g.GovernmentID
                    LEFT JOIN rbd_Schools sc ON sc.SchoolID = s.SchoolFK
                    LEFT JOIN rbd_PCenters p ON p.PCenterID = s.PCenterID
                    LEFT JOIN rbdc_TimeZones tz ON tz.TimeZoneID = s.TimeZoneId
                    WHERE s.StationID = :StationId";
            }
        }

        /// <summary>
        /// Bound by name to :StationId; filters on the log table's StationID.
        /// </summary>
        [Parameter]
        public Guid StationId { get; set; }
    }
}
