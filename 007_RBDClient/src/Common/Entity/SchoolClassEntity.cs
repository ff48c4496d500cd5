/*
 * Models a school class for the forms and gives it value equality. Equals and GetHashCode use the
 * same seven fields: code, description, year code, profile id, profile name, parallel name and the
 * active flag. Id and ClassParallelId are left out, so two classes that differ only in those
 * compare equal and hash alike. The helper folds the hashes of a sequence into one number in
 * order.
 */
using System;
using System.Collections.Generic;
using RBD.Common.Attributes;

namespace RBD.Client.Common.Entity
{
    [SkipFromCodeGeneration]
    public class SchoolClassEntity : ChooseBaseEntity, ISchoolClassEntity
    {
        public Guid Id { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public string YearCode { get; set; }

        public int? ProfileId { get; set; }
        public string ProfileName { get; set; }

        public int? ClassParallelId { get; set; }
        public string ClassParallelName { get; set; }

        /// <summary>
        /// Backed by IsActiveInt: any value above zero reads as true, and setting stores 1 or 0.
        /// For example, an IsActiveInt of 2 reads as true, and then setting true stores 1.
        /// </summary>
        public bool IsActive
        {
            get { return IsActiveInt > 0; }
            set { IsActiveInt = value ? 1 : 0; }
        }

        public int IsActiveInt { get; set; }

        /// <summary>
        /// Dereferences other without a check, so a null argument throws; the public override
        /// returns false for null before it gets here.
        /// </summary>
        protected bool Equals(SchoolClassEntity other)
        {
            return
                string.Equals(Code, other.Code) &&
                    string.Equals(Description, other.Description) &&
                        string.Equals(YearCode, other.YearCode) &&
                            ProfileId == other.ProfileId &&
                                string.Equals(ProfileName, other.ProfileName) &&
                                    string.Equals(ClassParallelName, other.ClassParallelName) &&
                                        IsActive == other.IsActive;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match, so an instance of a derived type never equals
            // a plain SchoolClassEntity, even when its fields match.
            if (obj.GetType() != GetType()) return false;
            return Equals((SchoolClassEntity)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-by-397 steps wrap on overflow instead of throwing in a
            // checked build.
            unchecked
            {
                int hashCode = (Code != null ? Code.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Description != null ? Description.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (YearCode != null ? YearCode.GetHashCode() : 0);
                // A null ProfileId contributes 0, because Nullable's GetHashCode returns 0 when
                // there is no value.
                hashCode = (hashCode * 397) ^ ProfileId.GetHashCode();
                hashCode = (hashCode * 397) ^ (ProfileName != null ? ProfileName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ClassParallelName != null ? ClassParallelName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsActive.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// A single shared instance with every field at its default, so IsActive reads as false.
        /// </summary>
        public static SchoolClassEntity Empty = new SchoolClassEntity();
    }

    public static class SchoolClassEntityHelper
    {
        /// <summary>
        /// Order-sensitive, an empty sequence gives 0, and a null item throws. With item hashes 5
        /// then 7: (0*397)^5 = 5, then (5*397)^7 = 1985^7 = 1990. Because object.GetHashCode is an
        /// instance method, items.GetHashCode() binds to that instead; this method runs only when
        /// called through the class name.
        /// </summary>
        public static int GetHashCode(this IEnumerable<SchoolClassEntity> items)
        {
            int result = 0;
            foreach (var item in items)
            {
                result = (result * 397) ^ item.GetHashCode();
            }
            return result;
        }
    }
}
