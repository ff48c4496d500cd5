/*
 * Maps rows of the dat_SchemeVersions table to objects through Castle ActiveRecord with a
 * read-write cache, and gives those objects value equality based only on the assigned primary key
 * SchemeVersionID.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
    [Serializable]
    [ActiveRecord("dat_SchemeVersions", Cache = CacheEnum.ReadWrite)]
    public class DatSchemeVersions : ActiveRecordBase<DatSchemeVersions>, ICloneable, System.IEquatable<DatSchemeVersions>
    {
        #region Propriedades

        /// <summary>
        /// Versão do esquema
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "SchemeVersionID")]
        public virtual decimal SchemeVersionID { get; set; }

        /// <summary>
        /// Data da versão do esquema
        /// </summary>
        [Property]
        public virtual string SchemeVersionDate {get;set;}

        /// <summary>
        /// Tipo de esquema
        /// </summary>
        [Property]
        public virtual int SchemeTypeCode { get; set; }

        #endregion
        #region Métodos

        /// <summary>
        /// Shallow copy via MemberwiseClone; all three properties are immutable value or string
        /// types, so the clone shares no mutable state with the original.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }


        /// <summary>
        /// Two instances with the same SchemeVersionID are equal even if their dates or type codes
        /// differ, e.g. ID 3 with type code 1 equals ID 3 with type code 2.
        /// </summary>
        public virtual bool Equals(DatSchemeVersions obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return obj.SchemeVersionID == SchemeVersionID;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check means an instance of any subclass of DatSchemeVersions never
            // equals one here, even with the same ID.
            if (obj.GetType() != typeof(DatSchemeVersions)) return false;
            return Equals((DatSchemeVersions)obj);
        }

        /// <summary>
        /// The hash uses only the key, matching Equals, so changing SchemeVersionID while the
        /// object sits in a hashed collection loses it there.
        /// </summary>
        public override int GetHashCode()
        {
            return SchemeVersionID.GetHashCode();
        }

        #endregion
    }
}
