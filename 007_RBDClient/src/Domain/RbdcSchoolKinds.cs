/*
 * Maps the rbdc_SchoolKinds lookup table with read-write second-level caching, and ties each kind
 * to one RbdcSchoolTypes row. The FindNameEntityAll overloads load the whole table with FindAll
 * and filter it in memory by type id when asked. They sort by kind name and turn each row into an
 * ID–name pair for lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Виды образовательных учреждений
    /// </summary>
    [Serializable]
    [ActiveRecord("rbdc_SchoolKinds", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcSchoolKinds : RbdcDictionary<RbdcSchoolKinds>
    {
        private short _id;
        private RbdcSchoolTypes _fK;
        /// <summary>
        /// Raw type id read from the same SchoolTypeFK column as the _fK reference.
        /// </summary>
        private int _schoolTypeID;
        private int _code;
        private string _name;

        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual short SchoolKindID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Тип учреждения
        /// </summary>
        [BelongsTo("SchoolTypeFK", NotNull = true)]
        public virtual RbdcSchoolTypes SchoolTypeFK
        {
            get { return _fK; }
            set { _fK = value; }
        }

        /// <summary>
        /// Идентификатор типа образовательного учреждения
        /// </summary>
        [Property("SchoolTypeFK", Update = false, Insert = false)]
        public virtual int SchoolTypeID
        {
            // Insert and Update false keep NHibernate from writing SchoolTypeFK twice, and the
            // protected setter leaves filling it to the mapping.
            get { return _schoolTypeID; }
            protected set { _schoolTypeID = value; }
        }

        /// <summary>
        /// Код вида учреждения
        /// </summary>
        [Property(NotNull = true)]
        public virtual int SchoolKindCode
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Вид образовательного учреждения
        /// </summary>
        [Property]
        public virtual string SchoolKindName
        {
            get { return _name; }
            set { _name = value; }
        }

        public static List<INameEntity<short>> FindNameEntityAll(int schoolType)
        {
            // For schoolType 3 only kinds whose SchoolTypeID is 3 are kept; a type with no kinds
            // gives an empty list.
            return FindAll()
                .Where(x=>x.SchoolTypeID == schoolType)
                .OrderBy(x => x.SchoolKindName)
                .Select(p => new NameEntity<short> { ID = p.SchoolKindID, Name = p.SchoolKindName })
                .Cast<INameEntity<short>>().ToList();
        }

        public static List<INameEntity<short>> FindNameEntityAll(int[] schoolTypes)
        {
            // Keeps kinds whose type id appears in the array; an empty array gives an empty list.
            return FindAll()
                .Where(x => schoolTypes.Contains(x.SchoolTypeID))
                .OrderBy(x => x.SchoolKindName)
                .Select(p => new NameEntity<short> { ID = p.SchoolKindID, Name = p.SchoolKindName })
                .Cast<INameEntity<short>>().ToList();
        }

		public static List<INameEntity<short>> FindNameEntityAll()
		{
            return FindAll()
                .OrderBy(x => x.SchoolKindName)
                .Select(p => new NameEntity<short> { ID = p.SchoolKindID, Name = p.SchoolKindName })
                .Cast<INameEntity<short>>().ToList();
		}

		#region Реализация абстрактных и виртуальных членов базового класса

		/// <summary>
		/// CodeField returns the id, not SchoolKindCode.
		/// </summary>
		public override int CodeField
		{
			get { return SchoolKindID; }
		}

		public override string NameField
		{
			get { return SchoolKindName; }
		}

		public override int PrimaryKey
		{
			get { return SchoolKindID; }
		}

		#endregion

    }
}
