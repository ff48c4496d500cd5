/*
 * Builds AuditoriumsDto objects from the auditoriums table, each with a count of usable places. It
 * relies on BaseDtoQuery's FindAll, which formats Query with the condition GetQueryWhere returns
 * for the chosen FindType. FindAllBySurrogateKeys reuses the by-station search: it loads every
 * auditorium of the keys' stations and keeps only those whose surrogate key was asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using RBD.Common.Enums;

namespace RBD.Client.Domain.DtoQueries
{
    /// <summary>    
    /// Класс предоставляющий коллекции объектов домена AuditoriumsDto 
    /// </summary>
    public class AuditoriumsDtoQuery : BaseDtoQuery<AuditoriumsDto>
    {
        /// <summary>
        /// Запрос
        /// </summary>
        protected override string Query
        {
            get 
            {
                // The place filter sits in the LEFT JOIN condition, not in WHERE, so an auditorium
                // with no usable places still appears, with PlacesCountFact 0, because COUNT skips
                // the null place columns. IsLabInt is always 0.
                return
                    @"
            SELECT 
               a.REGION as Region
              ,a.AuditoriumID as DtoID
              ,a.StationID as Station
              ,a.AuditoriumCode
              ,a.AuditoriumName
              ,a.RowsCount
              ,a.ColsCount
              ,CAST(a.OrganizerOrder AS INTEGER) as OrganizerOrderProperty
              ,CAST(a.VideoControl AS INTEGER) as VideoControlProperty
              ,CAST(a.DeleteType AS INTEGER) as DeleteTypeProperty
              ,CAST(a.LimitPotencial AS INTEGER) as LimitPotencialProperty                
              ,COUNT(p.REGION) as PlacesCountFact
              ,CAST(ExamForm AS INTEGER) as ExamFormInt,CAST(0 AS INTEGER) as IsLabInt,a.CreateDate
              ,a.UpdateDate
            FROM rbd_Auditoriums a 
                LEFT JOIN rbd_Places p ON a.AuditoriumID = p.AuditoriumID AND p.IsBad = 0
            WHERE {0}
            GROUP BY 
               a.REGION
              ,a.AuditoriumID
              ,a.StationID
              ,a.AuditoriumCode
              ,a.AuditoriumName
              ,a.RowsCount
              ,a.ColsCount
              ,a.OrganizerOrder
              ,a.VideoControl
              ,a.DeleteType
              ,a.LimitPotencial
              ,a.ExamForm,a.CreateDate
              ,a.UpdateDate";
            }
        }

        /// <summary>
        /// Only ById and ByStationId are supported; any other FindType throws
        /// NotImplementedException.
        /// </summary>
        protected override string GetQueryWhere(FindType findType)
        {
            switch (findType)
            {
                case FindType.ById:
                    return "a.AuditoriumID IN (:ids)";
                case FindType.ByStationId:
                    return
                        "a.StationID IN (:ids)";
                default:
                    throw new NotImplementedException();
            }
        }

        #region Методы для Orl и BBD грида

        /// <summary>
        /// Поиск всех сущностей по идентификаторам
        /// </summary>
        /// <param name="keys">Идентификаторы извлекаемых сущностей</param>
        public List<AuditoriumsDto> FindAllBySurrogateKeys(IEnumerable<AuditoriumSurrogateKey> keys)
        {                  
            // Materialises the keys once, so they can be scanned for stations and then searched
            // with Contains.
            var enumerableRbdStations = keys as AuditoriumSurrogateKey[] ?? keys.ToArray();
            if (enumerableRbdStations.Any())
            {
                var stationIds = enumerableRbdStations.Select(c => c.Station).Distinct();                
                // The set drops duplicates by AuditoriumsDto's own equality before filtering.
                var dtos = new HashSet<AuditoriumsDto>();
                dtos.UnionWith(FindAll(stationIds, FindType.ByStationId));
                // Example: two keys in station S give one station id, so all of S's auditoriums
                // are loaded and only the two requested ones remain.
                return dtos.Where(c=> enumerableRbdStations.Contains(c.AuditoriumSurrogateKey)).ToList();
            }
            return new List<AuditoriumsDto>();
        }

        #endregion 
    }
}
