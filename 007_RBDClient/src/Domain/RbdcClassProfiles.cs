/*
 * Maps the cached rbdc_ClassProfiles dictionary table to the RbdcDictionary base. The class
 * supplies the base's code, name and key from its own columns.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [Serializable]

    [ActiveRecord("rbdc_ClassProfiles", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcClassProfiles : RbdcDictionary<RbdcClassProfiles>
    {
        /// <summary>
        /// Assigned means the id is set by the caller and never generated on insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int ClassProfileID { get; set; }

        [Property(NotNull = true)]
        public virtual int ClassProfileCode { get; set; }

        [Property(NotNull = true)]
        public virtual string ClassProfileName { get; set; }

        public override int CodeField { get { return ClassProfileCode; } }

        public override string NameField { get { return ClassProfileName; } }

        public override int PrimaryKey { get { return ClassProfileID; } }
    }
}
