/*
 * Maps one municipal district (city district) record to the rbd_CurrentRegion table through Castle
 * ActiveRecord, exposing its names, contact details, a lazily loaded list of governments and a set
 * of linked address rows. Static helpers read the table in several ways: a criteria lookup by
 * region code, a full load turned into export rows, and raw SQL reads of just the ID or REGION
 * column. AddAddress is the one method that changes state. It writes a new address link row at
 * once and then adds it to the in-memory Addresses set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Common.Attributes;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Domain
{
    using Iesi.Collections.Generic;
    /// <summary>
    /// Муниципальный район (городской округ)
    /// </summary>
	[Serializable]
	[ActiveRecord("rbd_CurrentRegion", Lazy = true)]
	public class RbdCurrentRegion : BaseGuidKey<RbdCurrentRegion>
	{
		private Guid _id;

        private IList<RbdGovernments> _governments;

		private string _name;

		private string _valnorenName;

		private string _valnorenLawAddress;

		private string _valnorenAddress;

		private string _valnorenProperty;

		private string _valnorenDPosition;

		private string _valnorenDFio;

		private string _valnorenPhones;

		private string _valnorenFaxs;

		private string _valnorenEMails;

		private string _gekAddress;

		private string _gekDFio;

		private string _gekPhones;

		private string _gekFaxs;

		private string _gekEMails;

		private string _egeWWW;
		private ISet<RbdCurrentRegionAddress> _addresses;

		/// <summary>
		/// Maps the Guid key to the ID column with the Assigned generator, so the Id is set on the
		/// object before it is saved.
		/// </summary>
		[PrimaryKey(PrimaryKeyType.GuidComb, Column = "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
		public override Guid Id
		{
			get { return _id; }
			set { _id = value; }
		}

        /// <summary>
        /// Администрация
        /// </summary>
        [HasMany(Table = "rbd_Governments", ColumnKey = "REGION", Inverse = true, Lazy = true, Where = "DeleteType=0", OrderBy = "GovernmentCode")]
        public virtual IList<RbdGovernments> Governments
        {
            // Inverse collection keyed by the REGION column, so each government row owns the link.
            // The Where clause loads only rows with DeleteType=0, ordered by GovernmentCode.
            get { return _governments; }
            set { _governments = value; }
        }

		/// <summary>
		/// Полное наименование
		/// </summary>
        [Property(NotNull = true), 
        Description("Полное наименование"), 
        SizeValidator(0, 255), 
        NameValidator, 
        NotOnlyDigitValidator]
        public virtual string Name
        {
            // Column is NOT NULL. The attributes limit the value to 0 to 255 characters and add
            // name and not-only-digits checks.
            get { return _name; }
            set { _name = value; }
        }

		/// <summary>
		/// Сокращенное наименование
		/// </summary>
		[Property]
		public virtual string VALNORENName
		{
			get { return _valnorenName; }
			set { _valnorenName = value; }
		}

		/// <summary>
		/// Юридический адрес
		/// </summary>
		[Property, 
            Description("Юридический адрес"),
            NullValidator,
            NameValidator,
            NotOnlyDigitValidator]
		public virtual string VALNORENLawAddress
		{
			get { return _valnorenLawAddress; }
			set { _valnorenLawAddress = value; }
		}

		/// <summary>
		/// Фактический адрес
		/// </summary>
		[Property, 
            Description("Фактический адрес"),
            NullValidator,
            NameValidator,
            NotOnlyDigitValidator]
        public virtual string VALNORENAddress
		{
			get { return _valnorenAddress; }
			set { _valnorenAddress = value; }
		}

		/// <summary>
		/// Организационно-правовая форма
		/// </summary>
        [Property, 
        Description("Организационно-правовая форма"), 
        NullValidator,
        SizeValidator(0, 255),
        NameValidator, 
        NotOnlyDigitValidator]
        public virtual string VALNORENProperty
		{
			get { return _valnorenProperty; }
			set { _valnorenProperty = value; }
		}

		/// <summary>
		/// Должность руководителя
		/// </summary>
        [Property,
        Description("Должность руководителя"),
        NullValidator,
        SizeValidator(0, 150),
        NameValidator,
        NotOnlyDigitValidator]
        public virtual string RCOIDPosition
		{
			// The property name differs from its backing field (_valnorenDPosition), as with
			// RCOIDFio and RCOIEMails; any rename must keep each property paired with its own
			// field.
			get { return _valnorenDPosition; }
			set { _valnorenDPosition = value; }
		}

		/// <summary>
		/// ФИО руководителя
		/// </summary>
        [Property,
        Description("ФИО руководителя"),
        NullValidator,
        SizeValidator(0, 150),
        CyrillicValidator]
        public virtual string RCOIDFio
		{
			get { return _valnorenDFio; }
			set { _valnorenDFio = value; }
		}

		/// <summary>
		/// Телефоны
		/// </summary>
        [Property, 
        Description("Телефоны"),
        NullValidator,
        SizeValidator(0, 80),
        NameValidator]
        public virtual string VALNORENPhones
		{
			// The phone, fax and e-mail contact fields mostly carry a 0 to 80 length limit;
			// GEKEMails below allows 255.
			get { return _valnorenPhones; }
			set { _valnorenPhones = value; }
		}

		/// <summary>
		/// Факсы
		/// </summary>
        [Property, 
        Description("Факсы"),
        NullValidator,
        SizeValidator(0, 80),
        NameValidator]
        public virtual string VALNORENFaxs
		{
			get { return _valnorenFaxs; }
			set { _valnorenFaxs = value; }
		}

		/// <summary>
		/// Электронная почта
		/// </summary>
        [Property, 
        Description("E-mail"),
        NullValidator,
        SizeValidator(0, 80),
        EmailValidator,
        NameValidator,
        NotOnlyDigitValidator]
        public virtual string RCOIEMails
		{
			get { return _valnorenEMails; }
			set { _valnorenEMails = value; }
		}

		/// <summary>
		/// Физический адрес ГЭК
		/// </summary>
		[Property]
		public virtual string GEKAddress
		{
			// Plain mapped column with no validators, unlike the other ГЭК contact fields.
			get { return _gekAddress; }
			set { _gekAddress = value; }
		}

		/// <summary>
		/// ФИО председателя ГЭК
		/// </summary>
        [Property, 
        Description("ФИО председателя"), 
        NullValidator,
        SizeValidator(0, 255),
        CyrillicValidator]
        public virtual string GEKDFio
		{
			get { return _gekDFio; }
			set { _gekDFio = value; }
		}

		/// <summary>
		/// Телефоны ГЭК
		/// </summary>
        [Property, 
        Description("Телефоны"),
        NullValidator,
        SizeValidator(0, 80),
        NameValidator]
        public virtual string GEKPhones
		{
			get { return _gekPhones; }
			set { _gekPhones = value; }
		}

		/// <summary>
		/// Факс ГЭК
		/// </summary>
        [Property, 
        Description("Факсы"),
        NullValidator,
        SizeValidator(0, 80),
        NameValidator]
        public virtual string GEKFaxs
		{
			get { return _gekFaxs; }
			set { _gekFaxs = value; }
		}

		/// <summary>
		/// E-mail ГЭК
		/// </summary>
        [Property, 
        Description("E-mail"),
        NullValidator,
        SizeValidator(0, 255),
        EmailValidator,
        NameValidator,
        NotOnlyDigitValidator]
        public virtual string GEKEMails
		{
			get { return _gekEMails; }
			set { _gekEMails = value; }
		}

		/// <summary>
		/// WWW-сайт ЕГЭ
		/// </summary>
        [Property, 
        Description("Адрес WWW-сайта"),
        UrlValidator,
        SizeValidator(0, 255),
        NameValidator,
        NotOnlyDigitValidator]
        public virtual string EGEWWW
		{
			// The only field validated as a URL, with a 255 character limit.
			get { return _egeWWW; }
			set { _egeWWW = value; }
		}

        /// <summary>
        /// Адреса
        /// </summary>
        [HasMany(Table = "rbd_CurrentRegionAddress", ColumnKey = "CurrentRegionID", Inverse = true, 
            Lazy = true, Cascade = ManyRelationCascadeEnum.All),
        Description("Адрес"),
        FactAddressExistValidator,
        LawAddressExistValidator]
        public virtual ISet<RbdCurrentRegionAddress> Addresses
        {
            // The set is mapped as inverse on the CurrentRegionID column with Cascade All, so
            // saving or deleting the district carries through to its address rows. The two
            // attached validators check the set for the actual and legal address kinds.
            get { return _addresses; }
            set { _addresses = value; }
        }

		public RbdCurrentRegion()
		{
			// Starts Governments as an empty list so new, unsaved objects can be used without a
			// null check; Addresses gets no such default and is created in AddAddress.
			Governments = new List<RbdGovernments>();
		}

        public static RbdCurrentRegion FindByRegionCode(int regionId)
        {
            // Filters on the mapped Region property and returns the first match, e.g.
            // FindByRegionCode(5) gives the district whose Region is 5.
            return FindFirst(Expression.Eq("Region", regionId));
        }

        public static IEnumerable<ExportEntity> FinExportEntity()
        {
            // Loads every district entity and maps each to an unselected ExportEntity carrying its
            // Id, Region as Code, Name as DataName and an empty Ate. ToArray runs the query and
            // the mapping here, not lazily when the caller enumerates.
            return FindAll()
                .Select(p => new ExportEntity(p.Id)
                                 {
                                     Choose = false,
                                     Code = p.Region,
                                     DataName = p.Name,
                                     Ate = ""
                                 }).ToArray();
        }

        public static IEnumerable<Guid> GetAllIds()
        {
            // Plain SQL that reads only the ID column of every row. It loads no entities and
            // applies no filter.
            var curentRegion = new SimpleQuery<Guid>(typeof(RbdCurrentRegion), QueryLanguage.Sql, "SELECT ID FROM rbd_CurrentRegion");
            return curentRegion.Execute();
        }

        /// <summary>
        /// Возвращает коды муниципальных районов входящих в состав области
        /// </summary>
        /// <returns></returns>
        public static int[] FindAllRegions()
        {
            var query= new SimpleQuery<int>(typeof(RbdCurrentRegion), QueryLanguage.Sql,
                "SELECT REGION FROM rbd_CurrentRegion");
            // Returns the REGION value of every row as an int array. There is no filter, ordering
            // or de-duplication.
            return query.Execute();
        }

        /// <summary>
        /// Добавить адрес к муниципальному району (городской округ)
        /// </summary>
        /// <param name="address">Адрес</param>
        /// <param name="addressType">Тип адреса</param>
        /// <param name="addressKind">Вид адреса</param>
        public virtual void AddAddress(RbdAddress address, AddressTypeCode addressType, int? addressKind)
        {
            // The address row is created in the database first, then added to the in-memory set;
            // an empty set is created first when Addresses has not been loaded or set.
            if (Addresses == null)
                Addresses = new HashedSet<RbdCurrentRegionAddress>();
            // The link row points back at this district, which sets its CurrentRegionID under the
            // inverse mapping. The address type is resolved through RbdcAddressTypes.Find, and a
            // null addressKind is stored as given.
            var rbdAddress = new RbdCurrentRegionAddress
            {
                CurrentRegion = this,
                Address = address,
                AddressType = RbdcAddressTypes.Find(addressType),
                AddressKind = addressKind
            };
            // Inserts the link row at once rather than waiting for the cascade on save. If Create
            // throws, Addresses stays unchanged.
            rbdAddress.Create();
            // Adding to the set keeps the loaded collection in step with the row just written.
            Addresses.Add(rbdAddress);
        }
    }
}
