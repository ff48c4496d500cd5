/*
 * Maps the rbdc_TownTypes lookup table with read-write caching and exposes its id, code and name
 * through the dictionary base members.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    [Serializable]
    [ActiveRecord("rbdc_TownTypes", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcTownTypes : RbdcDictionary<RbdcTownTypes>
	{
		private int _id;

		private int _code;

		private string _name;

		[PrimaryKey(PrimaryKeyType.Assigned)]
		public virtual int TownTypeID
		{
			get { return _id; }
			set { _id = value; }
		}

		[Property]
		public virtual int TownTypeCode
		{
			get { return _code; }
			set { _code = value; }
		}

		[Property]
		public virtual string TownTypeName
		{
			get { return _name; }
			set { _name = value; }
		}

		#region Реализация абстрактных и виртуальных членов базового класса

		/// <summary>
		/// Here CodeField returns TownTypeCode, while PrimaryKey returns TownTypeID.
		/// </summary>
		public override int CodeField
		{
			get { return TownTypeCode; }
		}

        public override string NameField
		{
			get { return TownTypeName; }
		}

        public override int PrimaryKey
		{
			get { return TownTypeID; }
		}

		#endregion
	}
}
