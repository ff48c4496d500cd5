/*
 * Selects the usable seats in the auditoriums of the given stations. A seat qualifies when it is
 * not marked bad or deleted and its auditorium has DeleteType 0. It must also not be held by any
 * participant on the date of one of the given exams. Both arrays reach the SQL's :StationIds and
 * :ExamGlobalIds lists through their [Parameter] properties, and each row becomes a
 * PlacesEntitySeating.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Services.SeatingServices.Entity;

namespace RBD.Client.Services.SeatingServices.Queries
{
    /// <summary>
    /// Исправные места аудиторий пунктов, не занятые участниками в день данных экзаменов (место,
    /// занятое на экзамене того же дня, не даётся; занятое в другой день - даётся)
    /// </summary>
    public class PlacesToSeatQuery : ReportBaseQuery<PlacesEntitySeating>
    {
        public PlacesToSeatQuery(Guid[] stationIds, int[] examGlobalIds)
        {
            StationIds = stationIds;
            ExamGlobalIds = examGlobalIds;
        }

        protected override string Query
        {
            get
            {
                // The NOT EXISTS compares exam dates, not exam ids. A seat taken on any exam held
                // the same day as a given exam is excluded, while a seat taken on another day
                // stays available. Null IsBad or IsDeleted count as 0 (usable), and missing
                // LimitPotencial or OrganizerOrder come back as 0.
                return @"SELECT a.StationID AS StationId,
                            a.AuditoriumID AS AuditoryId,
                            p.PlacesID AS PlaceId,
                            p.""Row"" AS ""Row"",
                            p.Col AS Col,
                            COALESCE(a.LimitPotencial, 0) AS LimitPotencial,
                            COALESCE(a.OrganizerOrder, 0) AS OrganizerOrder
                        FROM rbd_Places p
                        JOIN rbd_Auditoriums a ON a.AuditoriumID = p.AuditoriumID
                        WHERE a.StationID IN (:StationIds)
                            AND a.DeleteType = 0
                            AND COALESCE(p.IsBad, 0) = 0
                            AND COALESCE(p.IsDeleted, 0) = 0
                            AND NOT EXISTS (
                                SELECT pp.PlacesID
                                FROM rbd_ParticipantsExamPStation pp
                                JOIN rbd_StationsExams se ON se.StationsExamsID = pp.StationsExamsID
                                JOIN dat_Exams e ON e.ExamGlobalID = se.ExamGlobalID
                                WHERE pp.PlacesID = p.PlacesID
                                    AND e.ExamDate IN (SELECT de.ExamDate FROM dat_Exams de WHERE de.ExamGlobalID IN (:ExamGlobalIds)))";
            }
        }

        /// <summary>
        /// Fills the station filter of the outer WHERE clause.
        /// </summary>
        [Parameter]
        public Guid[] StationIds { get; private set; }

        /// <summary>
        /// Used only to find exam dates; seats are excluded by those dates, not by these ids.
        /// </summary>
        [Parameter]
        public int[] ExamGlobalIds { get; private set; }
    }
}
