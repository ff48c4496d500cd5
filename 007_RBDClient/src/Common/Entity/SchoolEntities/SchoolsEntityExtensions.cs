/*
 * Converts school classes between the stored domain record and the SchoolClassEntity used by the
 * forms. ToEntity flattens the record's profile, year and parallel references into ids and names.
 * ToStoreEntity goes the other way: it looks up the profile and parallel dictionaries by id and
 * attaches the new record to the given school.
 */
namespace RBD.Client.Common.Entity.SchoolEntities
{
    using System;
    using System.Linq;
    using Domain;
    using Domain.Base;
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public static class SchoolsEntityExtensions
    {
        /// <summary>
        /// Reads Profile, Year and ClassParallel directly, so a record missing any of them throws
        /// NullReferenceException.
        /// </summary>
        public static SchoolClassEntity ToEntity(this RbdSchoolClasses schoolClass)
        {
            return new SchoolClassEntity
                {
                    Id = schoolClass.Id,
                    ProfileId = schoolClass.Profile.ClassProfileID,
                    ProfileName = schoolClass.Profile.ClassProfileName,
                    YearCode = schoolClass.Year.YearCode,
                    Code = schoolClass.SchoolClassCode,
                    Description = schoolClass.SchoolClassDescription,
                    IsActive = schoolClass.IsActive,
                    ClassParallelName = schoolClass.ClassParallel.ClassParallelName,
                    ClassParallelId = schoolClass.ClassParallel.ClassParallelID
                };
        }

        public static RbdSchoolClasses ToStoreEntity(this SchoolClassEntity schoolClass, RbdSchools school)
        {
            // Both ids are cast to int for the dictionary lookups below, so a missing one is
            // rejected with ArgumentNullException before any lookup runs.
            if (!schoolClass.ProfileId.HasValue)
            {
                throw new ArgumentNullException("schoolClass.ProfileId");
            }

            if (!schoolClass.ClassParallelId.HasValue)
            {
                throw new ArgumentNullException("schoolClass.ClassParallel");
            }

            // Year comes from the first entry of the years dictionary, not from the entity's
            // YearCode, and First throws if that dictionary is empty. DeleteType is always set to
            // None.
            return new RbdSchoolClasses
                {
                    Id = schoolClass.Id,
                    Year = RbdcDictionary<RbdcYears>.FindAll().First(),
                    SchoolClassCode = schoolClass.Code,
                    Profile = RbdcDictionary<RbdcClassProfiles>.Find((int)schoolClass.ProfileId),
                    DeleteType = RBD.Common.Enums.DeleteType.None,
                    SchoolClassDescription = schoolClass.Description,
                    School = school,
                    ClassParallel = RbdcDictionary<RbdcClassParallels>.Find((int)schoolClass.ClassParallelId),
                    IsActive = schoolClass.IsActive
                };
        }
    }
}
