/*
 * Loads AuditoriumInBunchDto rows, one for each auditorium placed in a bunch, filtered by region,
 * territory or station together with a set of exam dates. The three finders share one SELECT and
 * fill its WHERE slot with a condition on the joined station and on the bunch's ExamDate. Each
 * then passes the id array, the query and the dates to ActiveRecordExtensions.FindHugeData. An
 * empty id or date array returns an empty list without querying, and a null one throws in Any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>
    /// Класс предоставляющий заполнение объекта домена AuditoriumInBunchDto
    /// </summary>
    public static class AuditoriumInBunchDtoQuery
    {
        /// <summary>
        /// Inner joins to the bunch, station and auditorium tables supply ExamDate, Priority,
        /// Station and AuditoriumCode, so a link row whose bunch, station or auditorium is missing
        /// is left out. ExamForm comes back under the ExamFormInt alias.
        /// </summary>
        private static string Query
        {
            get
            {
                return
                    @"SELECT aib.AuditoriumInBunchID AS DtoID,
		                    aib.REGION,
		                    aib.AuditoriumBunchID,
		                    st.StationID as Station,
                            aib.AuditoriumID,
                            a.AuditoriumCode,
		                    aib.ExamForm AS ExamFormInt,
							ab.ExamDate,
							ab.Priority,
		                    aib.CreateDate,
		                    aib.UpdateDate
                    FROM orl_AuditoriumInBunch aib
                    JOIN orl_AuditoriumBunch ab ON aib.AuditoriumBunchID = ab.AuditoriumBunchID
                    JOIN rbd_Stations st ON ab.StationID = st.StationID
                    JOIN rbd_Auditoriums a ON a.AuditoriumID = aib.AuditoriumID
                    WHERE {0}";
            }
        }

        /// <summary>
        /// Поиск всех AuditoriumInBunchDto по Идентификаторам регионов
        /// </summary>
        /// <param name="governmentIds">Идентификаторы Региона</param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumInBunchDto</returns>
        public static List<AuditoriumInBunchDto> FindDtoAllByGovernments(Guid[] governmentIds, string[] examDates)
        {
            // Exam dates are passed as strings and matched against the bunch's ExamDate, not a
            // date column of the link itself.
            if (governmentIds.Any() && examDates.Any())
            {
                var query = string.Format(Query, "st.GovernmentID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                // The dictionary holds only ExamDates; the :ids values come from the array given
                // to FindHugeData.
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumInBunchDto, RbdStationExamAuditory, Guid>(governmentIds, query, parameters);
            }
            return new List<AuditoriumInBunchDto>();
        }

        /// <summary>
        /// Поиск всех AuditoriumInBunchDto по Идентификаторам территорий
        /// </summary>
        /// <param name="areaIds">Идентификаторы Территории </param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumInBunchDto</returns>
        public static List<AuditoriumInBunchDto> FindDtoAllAreas(Guid[] areaIds, string[] examDates)
        {
            if (areaIds.Any() && examDates.Any())
            {
                // Filters on the territory of the station reached through the bunch, not on the
                // auditorium itself.
                var query = string.Format(Query, "st.AreaID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumInBunchDto, RbdStationExamAuditory, Guid>(areaIds, query, parameters);
            }
            return new List<AuditoriumInBunchDto>();
        }

        /// <summary>
        /// Поиск всех AuditoriumInBunchDto по Идентификаторам пунктов проведения экзамена
        /// </summary>
        /// <param name="stationIds">Идентификаторы ППЭ</param>
        /// <param name="examDates">Даты экзаменов</param>
        /// <returns>Колекция AuditoriumInBunchDto</returns>
        public static List<AuditoriumInBunchDto> FindDtoAllByStations(Guid[] stationIds, string[] examDates)
        {
            if (stationIds.Any() && examDates.Any())
            {
                // st.StationID equals ab.StationID through the join, so this selects links that
                // sit in bunches of the given stations.
                var query = string.Format(Query, "st.StationID IN (:ids) AND ab.ExamDate IN (:ExamDates)");
                var parameters = new Dictionary<string, object> { { "ExamDates", examDates } };

                return ActiveRecordExtensions.FindHugeData<AuditoriumInBunchDto, RbdStationExamAuditory, Guid>(stationIds, query, parameters);
            }
            return new List<AuditoriumInBunchDto>();
        }
        
    }
}
