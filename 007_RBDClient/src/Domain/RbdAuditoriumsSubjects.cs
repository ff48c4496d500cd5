/*
 * Maps the link between an auditorium and a subject, and loads these links as
 * AuditoriumsSubjectsDto rows by station, by auditorium or by surrogate key. The SQL template has
 * a single WHERE placeholder. Each finder fills it with a filter on the :ids list and passes the
 * ids to ActiveRecordExtensions.FindHugeData. The surrogate-key finder reuses the station finder
 * and then filters in memory.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Criterion;
    using Common.Entity;
    using Base;
    using TORNETOR.Client.Dto;

    [ActiveRecord("rbd_AuditoriumsSubjects", Lazy = true)]
    public class RbdAuditoriumsSubjects : BaseGuidKey<RbdAuditoriumsSubjects>
    {
        /// <summary>
        /// {0} is the whole WHERE condition. Each finder supplies one that references :ids.
        /// </summary>
        private const string FindDtoAll_Query =
            @"SELECT 
                sbj.ID as DtoID,
                a.AuditoriumCode AS AuditoriumCode,
                a.StationID AS Station,
                sbj.SubjectCode as SubjectCode,
                sbj.REGION as REGION
            FROM rbd_AuditoriumsSubjects sbj join rbd_Auditoriums a
                on sbj.AuditoriumID = a.AuditoriumID
            WHERE {0}";

        private Guid id;
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get { return id; } set { id = value; } }

        private DatSubjects subject;
        [BelongsTo("SubjectCode", NotNull = true)]
        public virtual DatSubjects Subject { get { return subject; } set { subject = value; } }

        private RbdAuditoriums auditorium;
        [BelongsTo("AuditoriumID", NotNull = true)]
        public virtual RbdAuditoriums Auditorium { get { return auditorium; } set { auditorium = value; } }

        /// <summary>
        /// Ищет НЛО по стационарам
        /// </summary>
        /// <param name="stationsIds">Идельцики стационаров</param>
        /// <returns>Найденные НЛО</returns>
        public static List<AuditoriumsSubjectsDto> FindAllByStations(IEnumerable<Guid> stationsIds)
        {
            if(!stationsIds.Any())
            {
                return new List<AuditoriumsSubjectsDto>();
            }

            var query = string.Format(FindDtoAll_Query, "a.StationID IN (:ids)");
            return ActiveRecordExtensions.FindHugeData<AuditoriumsSubjectsDto, RbdAuditoriumsSubjects, Guid>(stationsIds, query);
        }

        /// <summary>
        /// Ищет НЛО по аудиториям
        /// </summary>
        /// <param name="auditoriumsIds">Идельцики аудиторий</param>
        /// <returns>Найденные НЛО</returns>
        public static List<AuditoriumsSubjectsDto> FindDtoAllByAuditoriums(IEnumerable<Guid> auditoriumsIds)
        {
            if (!auditoriumsIds.Any())
            {
                return new List<AuditoriumsSubjectsDto>();
            }
            
            var query = string.Format(FindDtoAll_Query, "sbj.AuditoriumID IN (:ids)");
            return ActiveRecordExtensions.FindHugeData<AuditoriumsSubjectsDto, RbdAuditoriumsSubjects, Guid>(auditoriumsIds, query);
        }

        /// <summary>
        /// Ищет НЛО по суррогаетам
        /// </summary>
        /// <param name="keys">Суррогаты</param>
        /// <returns>Найденные НЛО</returns>
        public static List<AuditoriumsSubjectsDto> FindAllBySurrogateKeys(IEnumerable<AuditoriumSurrogateKey> keys)
        {
            if (!keys.Any())
            {
                return new List<AuditoriumsSubjectsDto>();
            }

            // The HashSet collapses DTOs that compare equal before filtering.
            var result = new HashSet<AuditoriumsSubjectsDto>();
            var nlos = FindAllByStations(keys.Select(c => c.Station).Distinct());
            result.UnionWith(nlos);

            // The keys are enumerated again for each DTO, so an input that can only be read once
            // would not work here.
            return result.Where(c => keys.Contains(c.AuditoriumSurrogateKey)).ToList();
        }
    }
}
