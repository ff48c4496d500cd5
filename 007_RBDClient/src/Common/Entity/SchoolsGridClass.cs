/*
 * Flattens a SchoolCard and its school record into one row for a schools grid, copying names,
 * contacts and location text into plain properties at construction. X1 to X4 keep the source
 * school record and raw numbers next to the copied text. Clone makes a shallow copy, and
 * NullObject is a shared INull placeholder.
 */
using System;
using RBD.Client.Domain;
using RBD.Client.Domain.View;
using RBD.Client.Domain.Base;

namespace RBD.Client.Common.Entity
{
    public class SchoolGridClass : BaseGuidKey<SchoolGridClass>, ICloneable
    {
        /// <summary>
        /// MemberwiseClone copies fields one to one, so the clone shares the same X1 object with
        /// the original.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        public SchoolGridClass()
        {
        }

        /// <summary>
        /// Takes a snapshot, so later changes to the card do not show here. school, its RbdSchool,
        /// Township and TownType must all be non-null, or a NullReferenceException is thrown.
        /// </summary>
        public SchoolGridClass(SchoolCard school)
        {
            this.X1 = school.RbdSchool;
            this.X2 = school.ParticipantCount;
            this.X3 = school.GovernmentCode;
            this.X4 = school.AreaCode;
            this.Id = school.Id;
            this.SchoolCode = school.RbdSchool.SchoolCode;
            this.SchoolName = school.RbdSchool.SchoolName;
            this.ShortName = school.RbdSchool.ShortName;
            this.GovernmentName = school.GovernmentName;
            this.FIO = school.RbdSchool.FIO;
            this.Phones = school.RbdSchool.Phones;
            this.LawAddress = school.RbdSchool.LawAddress;
            this.Township = school.RbdSchool.Township.TownshipName;
            this.Towntype = school.RbdSchool.TownType.TownTypeName;
            this.Mails = school.RbdSchool.Mails;
        }

        public RbdSchools X1 { get; set; }

        public int SchoolCode { get; set; }

        public string SchoolName { get; set; }

        public string ShortName { get; set; }

        public string GovernmentName { get; set; }

        public string FIO { get; set; }

        public string Phones { get; set; }

        public string Towntype { get; set; }

        public string Township { get; set; }

        public string LawAddress { get; set; }

        public string Mails { get; set; }

        public long X2 { get; set; }

        public int X3 { get; set; }

        public int X4 { get; set; }

        public override Guid Id { get; set; }

        public static readonly SchoolGridClassNull NullObject = new SchoolGridClassNull();
    }

    public class SchoolGridClassNull : SchoolGridClass, INull
    {
        public SchoolGridClassNull()
        {
        }
    }
}
