/*
 * Maps the rbd_SchoolClasses table to an entity that references a school, class profile, year and
 * class parallel, and provides static lookups over it. Lookups by id send the ids in chunks and
 * merge the results. Lookups by school either return entities through a criteria query or return
 * DTOs through raw SQL passed to a bulk helper. Participant ids for a class come from a separate
 * SQL query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    [Serializable]
    [ActiveRecord("rbd_SchoolClasses", Lazy = true)]
    public class RbdSchoolClasses : BaseGuidCreateDate<RbdSchoolClasses>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, "SchoolClassID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("SchoolID", NotNull = true, Cascade = CascadeEnum.None)]
        public virtual RbdSchools School { get; set; }

        [BelongsTo("ClassProfileID", NotNull = true, Cascade = CascadeEnum.None)]
        public virtual RbdcClassProfiles Profile { get; set; }

        [BelongsTo("YearID", NotNull = true, Cascade = CascadeEnum.None)]
        public virtual RbdcYears Year { get; set; }

        [Property(NotNull = true)]
        public virtual string SchoolClassCode { get; set; }

        [Property]
        public virtual string SchoolClassDescription { get; set; }

        [Property]
        public virtual DeleteType DeleteType { get; set; }

        [Property]
        public virtual bool IsActive { get; set; }

        [BelongsTo("ClassParallelID", NotNull = true, Cascade = CascadeEnum.None)] 
        public virtual RbdcClassParallels ClassParallel { get; set; }

        public static RbdSchoolClasses[] FindAllSafeByIds(Guid[] sp)
        {
            // Results from every chunk go into one set, so the returned array has no repeated
            // entries across chunks.
            var schoolClasses = new HashSet<RbdSchoolClasses>();
            var currentIds = new HashSet<Guid>();
            // i is the total number of input entries, duplicates included, and is used to detect
            // the last entry.
            var i = sp.Length;
            var j = 0;
            foreach (var e in sp)
            {
                j++;
                currentIds.Add(e);
                // Queries run every 200 entries and on the last one. For example, 450 ids give
                // queries after entries 200, 400 and 450. An empty array runs no query and returns
                // an empty array.
                if (j % 200 == 0 || j == i)
                {
                    schoolClasses.UnionWith(FindAll(Restrictions.In("Id", currentIds.ToArray())));
                    // Clearing the batch means each query covers only its own chunk of ids.
                    currentIds.Clear();
                }
            }

            return schoolClasses.ToArray();
        }

        public static IEnumerable<RbdSchoolClasses> FindBySchool(Guid schoolId, DeleteType? deleteType = null)
        {
            var query = DetachedCriteria.For<RbdSchoolClasses>("this")
                .Add(Restrictions.Eq("School.Id", schoolId));

            // A null deleteType applies no deletion filter, so every class of the school is
            // returned.
            if (deleteType != null)
            {
                query.Add(Restrictions.Eq("DeleteType", deleteType));
            }

            var classrooms = FindAll(query);
            return classrooms;
        }

        /// <summary>
        /// The {0} placeholder receives the WHERE condition, and IsActive is cast to an integer
        /// column named IsActiveInt.
        /// </summary>
        private const string FindDtoAll_Query =
            @"SELECT SchoolClassID AS DtoID,
                   REGION as Region,
                   SchoolID as School,
                   SchoolClassCode,
                   SchoolClassDescription,
                   ClassProfileID AS ClassProfile,
                   YearID AS YearId,
                   DeleteType,
                   CreateDate,
                   UpdateDate,
				   ClassParallelID as ClassParallel,
                   CAST(IsActive AS INTEGER) as IsActiveInt
            FROM rbd_SchoolClasses
            WHERE {0}";

        public static List<SchoolClassesDto> FindAllBySchools(IEnumerable<Guid> schoolsIds)
        {
            // Empty input returns early, so no query is built with an empty IN list.
            if (!schoolsIds.Any())
            {
                return new List<SchoolClassesDto>();
            }

            return ActiveRecordExtensions.FindHugeData<SchoolClassesDto, RbdSchoolClasses, Guid>(
                schoolsIds, string.Format(FindDtoAll_Query, "SchoolID IN (:ids)"));
        }

        public static Guid[] GetParticipantIdsBySchoolClassesId(Guid schoolClassId)
        {
            // Selects participants of the class whose DeleteType is 0 or 15, using plain SQL.
            var query =
                new SimpleQuery<Guid>(typeof(RbdSchools),
                    QueryLanguage.Sql,
                    @"SELECT p.ParticipantID
                    FROM rbd_Participants p
                    WHERE p.DeleteType IN (0, 15)
	                    AND p.SchoolClassID IN (:SchoolClassID)"
                );
            query.SetParameter("SchoolClassID", schoolClassId);
            return query.Execute();
        }
    }
}
