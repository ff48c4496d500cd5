/*
 * Maps the rbdc_SchoolTypes lookup table with read-write caching; it is the parent of
 * RbdcSchoolKinds. Its key is the type id that each kind stores in its SchoolTypeFK column.
 */
using System;
using Castle.ActiveRecord;
using Iesi.Collections.Generic;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Образовательные учреждения
    /// </summary>
    [Serializable]
    [ActiveRecord("rbdc_SchoolTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcSchoolTypes : RbdcDictionary<RbdcSchoolTypes>
    {
        private ISet<RbdcSchoolKinds> _schoolTypeCollection;

        private int _schoolTypeID;
        private int _code;
        private string _name;

        /// <summary>
        /// Код типа образовательного учреждения
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int SchoolTypeID
        {
            get { return _schoolTypeID; }
            set { _schoolTypeID = value; }
        }

        /// <summary>
        /// Коллекция видов образовательных учреждений
        /// </summary>
        [HasMany(Table = "rbdc_SchoolKinds", ColumnKey = "SchoolTypeFK", Inverse = true, Lazy = true)]
        public virtual ISet<RbdcSchoolKinds> SchoolTypeCollection
        {
            // Inverse on SchoolTypeFK, so each kind's SchoolTypeFK reference sets the link; the
            // set loads only when first used.
            get { return _schoolTypeCollection; }
            set { _schoolTypeCollection = value; }
        }

        /// <summary>
        /// Код типа образовательного учреждения
        /// </summary>
        [Property]
        public virtual int SchoolTypeCode
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Тип образовательного учреждения
        /// </summary>
        [Property]
        public virtual string SchoolTypeName
        {
            get { return _name; }
            set { _name = value; }
        }

		public static RbdcSchoolTypes Find(int id, bool withoutcache)
		{
			// When withoutcache is true, the call names ActiveRecordBase<RbdcSchoolTypes>.Find
			// directly; otherwise the unqualified Find(id) is resolved among the inherited
			// members.
			return withoutcache ? ActiveRecordBase<RbdcSchoolTypes>.Find(id) : Find(id);
		}

		#region Реализация абстрактных и виртуальных членов базового класса

		/// <summary>
		/// CodeField returns SchoolTypeID, not SchoolTypeCode.
		/// </summary>
		public override int CodeField
		{
			get { return SchoolTypeID; }
		}

		public override string NameField
		{
			get { return SchoolTypeName; }
		}

		public override int PrimaryKey
		{
			get { return SchoolTypeID; }
		}

		#endregion
	}
}
