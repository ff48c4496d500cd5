/*
 * Builds the SQL that reads places together with their auditorium's code and station, and picks
 * the WHERE clause for each kind of lookup. The base query ends in a {0} slot; GetQueryWhere
 * supplies a clause for that slot that filters on the :ids list parameter. FindAllBySurrogateKeys
 * loads every place of the stations named in the keys, then filters those rows in memory down to
 * the exact auditorium keys asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using NHibernate;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.DtoQueries
{
    public class PlacesDtoQuery : BaseDtoQuery<PlacesDto>
    {
        protected override string Query
        {
            get
            {
                // "Row" is quoted so it is read as a column identifier, and IsBad is cast to
                // INTEGER before it is mapped onto IsBadProperty.
                return @"SELECT 
                    p.PlacesID as DtoID,
                    p.REGION as Region,
                    a.AuditoriumCode as AuditoriumCode,
                    a.StationID AS Station,
                    p.""Row"" as ""Row"",
                    p.Col as Col,
                    CAST(p.IsBad AS INTEGER) as IsBadProperty,
                    p.PlaceType as PlaceType
                FROM rbd_Places p
                join rbd_Auditoriums a on p.AuditoriumID = a.AuditoriumID
                {0}";
            }
        }

        protected override string GetQueryWhere(FindType findType)
        {
            switch (findType)
            {
                case FindType.ById:
                    return "WHERE p.PlacesID IN (:ids)";
                case FindType.ByAuditorium:
                    return "WHERE a.AuditoriumID IN (:ids)";
                case FindType.ByStationId:
                    return "WHERE a.StationID IN (:ids)";
                // Find types with no clause here throw NotImplementedException rather than running
                // the query unfiltered.
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Получить все места по SurrogateKeys
        /// </summary>
        /// <param name="keys">Массив SurrogateKeys</param>
        /// <returns>DTO мест</returns>
        public List<PlacesDto> FindAllBySurrogateKeys(AuditoriumSurrogateKey[] keys)
        {
            // An empty key array returns an empty list without touching the database.
            if (keys.Any())
            {
                var hashDto = new HashSet<PlacesDto>();
                // The query can only filter by station, so it fetches every place of each distinct
                // station; for example, keys for two auditoriums of one station give a single
                // station id.
                var stationsIds = keys.Select(c => c.Station).Distinct();
                hashDto.UnionWith(FindAll(stationsIds, FindType.ByStationId));
                // The HashSet drops DTOs its equality treats as duplicates; the array Contains
                // check keeps only rows whose auditorium key matches one of the requested keys.
                return hashDto.Where(c => keys.Contains(c.AuditoriumSurrogateKey)).ToList(); 
            }
            else
                return new List<PlacesDto>();
        }
    }
}
