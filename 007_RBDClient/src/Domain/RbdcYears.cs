/*
 * Maps the cached rbdc_Years dictionary table to the RbdcDictionary base. Each year has an
 * assigned key, a code, a name and an active flag.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [Serializable]

    [ActiveRecord("rbdc_Years", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcYears : RbdcDictionary<RbdcYears>
    {
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int YearID { get; set; }

        [Property(NotNull = true)]
        public virtual string YearCode { get; set; }

        [Property(NotNull = true)]
        public virtual string YearName { get; set; }

        [Property(NotNull = true)]
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// The base needs an int code and YearCode is a string, so the key YearID is returned
        /// instead.
        /// </summary>
        public override int CodeField { get { return YearID; } }

        public override string NameField { get { return YearName; } }

        public override int PrimaryKey { get { return YearID; } }
    }
}
