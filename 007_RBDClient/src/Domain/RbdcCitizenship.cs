/*
 * Maps the rbdc_Citizenship table as a lazily loaded, read-write cached dictionary entity whose
 * CodeField, NameField and PrimaryKey overrides give the base class its code, name and ID columns,
 * and picks out the Russian citizenship by its OKSM number.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Гражданство
    /// </summary>
    [ActiveRecord("rbdc_Citizenship", Lazy = true, Cache = CacheEnum.ReadWrite), Serializable]
    public class RbdcCitizenship : RbdcDictionary<RbdcCitizenship>
    {
        /// <summary>
        /// Номер Российской Федерации в ОКСМ
        /// </summary>
        public const string RfOksmNumber = "643";

        /// <summary>
        /// Assigned key: the ID is not generated by the database, so it must be set before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int CitizenshipID { get; set; }

        [Property(NotNull = true)]
        public virtual int CitizenshipCode { get; set; }

        [Property(NotNull = true)]
        public virtual string CitizenshipName { get; set; }

        /// <summary>
        /// Номер страны в ОКСМ
        /// </summary>
        [Property]
        public virtual string OksmNumber { get; set; }

        /// <summary>
        /// Гражданство Российской Федерации
        /// </summary>
        public static RbdcCitizenship Rf
        {
            // Loads every citizenship and returns the first whose OksmNumber equals "643", or null
            // when none does.
            get { return FindAll().FirstOrDefault(x => x.OksmNumber == RfOksmNumber); }
        }

        public override int CodeField
        {
            get { return CitizenshipCode; }
        }

        public override string NameField
        {
            get { return CitizenshipName; }
        }

        public override int PrimaryKey
        {
            get { return CitizenshipID; }
        }
    }
}
