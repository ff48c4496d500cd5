/*
 * Maps the rbdc_SchoolProperties lookup table with read-write caching and offers lookups that scan
 * the whole table in memory.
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
    [Serializable]
    [ActiveRecord("rbdc_SchoolProperties", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcSchoolProperties : RbdcDictionary<RbdcSchoolProperties>
    {
        private short _id;

        private short _code;

        private string _name;

        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual short SchoolPropertyID
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property]
        public virtual short SchoolPropertyCode
        {
            get { return _code; }
            set { _code = value; }
        }

        [Property]
        public virtual string SchoolPropertyName
        {
            get { return _name; }
            set { _name = value; }
        }

        public static RbdcSchoolProperties Find(short id)
        {
            // Loads all rows and returns the one with that id, or null when none matches;
            // Convert.ToInt16 on a short leaves the value unchanged.
            return FindAll().FirstOrDefault(x => x.SchoolPropertyID == Convert.ToInt16(id));
        }

        public static List<INameEntity<short>> FindNameEntityAll()
        {
            // Sorted first by the SortBy value from the base class, then by name, before the rows
            // are turned into ID–name pairs.
            var items = FindAll().OrderBy(x => x.SortBy).ThenBy(x => x.NameField);
            return items.Select(item => new NameEntity<short>()
                                            {
                                                ID = item.SchoolPropertyID,
                                                Name = item.NameField
                                            }).Cast<INameEntity<short>>().ToList();
        }

		#region Реализация абстрактных и виртуальных членов базового класса

		public override int CodeField
		{
			get { return SchoolPropertyID; }
		}

		public override string NameField
		{
			get { return SchoolPropertyName; }
		}

		public override int PrimaryKey
		{
			get { return SchoolPropertyID; }
		}

		#endregion
	}
}
