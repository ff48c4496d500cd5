/*
 * Loads AuditoriumBunchDto rows from the auditorium bunch table for the Orl and BBD grids. It
 * selects bunches by station, by the station's region or by its territory, always together with a
 * set of exam dates. Each finder fills the WHERE slot of one shared SELECT with its own condition
 * and passes the id array, the query and the dates to ActiveRecordExtensions.FindHugeData. If
 * either the ids or the dates are empty, no query runs and an empty list comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Класс предоставляющий заполнение объекта домена AuditoriumBunchDto
    /// </summary>
    public static class AuditoriumBunchDtoQuery
    {        
        /// <summary>
        /// Template with a {0} slot for the WHERE condition. The inner join to the stations table
        /// lets the region and territory finders filter on station columns, and it also drops any
        /// bunch whose station row is missing.
        /// </summary>
        private static string Query
        {
            get
            {
                return
                    @"SELECT ab.AuditoriumBunchID AS DtoID,
	                        ab.REGION,
	                        ab.StationID as Station,
	                        ab.Priority,
	                        ab.BunchName,
	                        ab.BunchDescription,
	                        ab.ExamDate,
	                        ab.CreateDate,
	                        ab.UpdateDate,
	                        ab.BunchType,
	                        ab.LimitPotencial 
                        FROM orl_AuditoriumBunch ab
						JOIN rbd_Stations st ON ab.StationID = st.StationID
                        WHERE {0}";
            }
        }

        #region Методы для Orl и BBD грида

        /// <summary>
        /// Поиск всех AuditoriumBunchDto по Идентификаторам пунктов проведения экзамена
        /// </summary>
        /// <param name="stationIds">Идентификаторы ППЭ</param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumBunchDto</returns>
        public static List<AuditoriumBunchDto> FindDtoAllByStations(Guid[] stationIds, string[] examDates)
        {
            // Neither array may be null, since Any would throw on it; an empty one skips the
            // database and yields an empty list.
            if (stationIds.Any() && examDates.Any())
            {
                var query = string.Format(Query, "ab.StationID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                // Only the dates go in the dictionary; the :ids list is left for FindHugeData,
                // which receives the id array separately.
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumBunchDto, RbdStationExamAuditory, Guid>(stationIds, query, parameters);
            }
            return new List<AuditoriumBunchDto>();
        }

        /// <summary>
        /// Поиск всех AuditoriumBunchDto по Идентификаторам регионов
        /// </summary>
        /// <param name="governmentIds">Идентификаторы Региона</param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumBunchDto</returns>
        public static List<AuditoriumBunchDto> FindDtoAllByGovernments(Guid[] governmentIds, string[] examDates)
        {
            if (governmentIds.Any() && examDates.Any())
            {
                // The region filter goes through the joined station's GovernmentID, so a bunch is
                // found when its station belongs to one of the given regions.
                var query = string.Format(Query, "st.GovernmentID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumBunchDto, RbdStationExamAuditory, Guid>(governmentIds, query, parameters);
            }
            return new List<AuditoriumBunchDto>();
        }

        /// <summary>
        /// Поиск всех AuditoriumBunchDto по Идентификаторам территорий
        /// </summary>
        /// <param name="areaIds">Идентификаторы Территории </param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumBunchDto</returns>
        public static List<AuditoriumBunchDto> FindDtoAllByAreas(Guid[] areaIds, string[] examDates)
        {
            if (areaIds.Any() && examDates.Any())
            {
                // Same as the region finder, but on the joined station's AreaID.
                var query = string.Format(Query, "st.AreaID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumBunchDto, RbdStationExamAuditory, Guid>(areaIds, query, parameters);
            }
            return new List<AuditoriumBunchDto>();
        }
        #endregion 
    }
}
