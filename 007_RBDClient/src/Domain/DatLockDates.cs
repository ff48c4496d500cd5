/*
 * ActiveRecord mapping of dat_LockDates rows, which pair an object type code with a lock date and
 * an active flag. Helpers answer whether an object type is locked by date, and which lock date
 * applies to a network-delivery wave. Reads go two ways. IsDateLock and IsNetworkDeliveryAllowed
 * use the container-resolved CacheDictionary. BlockedDateByObjectType queries the database
 * directly through FindFirst. Services are resolved from the Windsor container on each property
 * access.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Framework;

    using NHibernate.Criterion;

    using RBD.Client.BL;

    using RBD.Client.Domain.Base;
    using RBD.Client.Services;

    using RBD.Common.Interfaces;

    [ActiveRecord("dat_LockDates", Cache = CacheEnum.ReadWrite, Lazy = true)]
    [Serializable]
    public class DatLockDates : ActiveRecordBase<DatLockDates>, ICloneable
    {
        #region Public Properties

        /// <summary>
        /// Assigned key: ids come from the data, not from a generator.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int LockDateID { get; set; }

        [Property]
        public virtual int ObjectTypeCode { get; set; }

        [Property]
        public virtual DateTime LockDate { get; set; }

        [Property]
        public virtual bool? IsActive { get; set; }
        #endregion Public Properties

        public static CacheDictionary Cache
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<CacheDictionary>();
            }
        }

        public static HashSet<DatLockDates> FindAll()
        {
            return Cache.FindAll<DatLockDates>();
        }

        public virtual object Clone()
        {
            // Shallow copy of the mapped fields.
            return base.MemberwiseClone();
        }

        #region static public

        /// <summary>
        /// Returns false while blocking by date is disabled, while the table does not exist, or
        /// while no active row matches the type. Otherwise the type is locked only after the lock
        /// day has passed: with LockDate on day D, it is unlocked all of day D and locked from day
        /// D+1, since only dates are compared.
        /// </summary>
        public static bool IsDateLock(RBD.Common.Enums.ObjectTypeCode objectTypeCode)
        {
            //проверка мертта для старых сетей
            if (!ConfigService.BlockByDateEnabled)
            {
                return false;
            }

            //проверка мертта для старых сетей
            if (!SqlUtils.CheckExistTable("dat_LockDates"))
            {
                return false;
            }

            // Inactive and null IsActive rows are skipped before matching, so an active row is
            // found even if an inactive one for the same type exists.
            var lockDate = FindAll().Where(x => x.IsActive == true).FirstOrDefault(x => x.ObjectTypeCode == (int)objectTypeCode);
            if (lockDate == null)
            {
                return false;
            }

            return DateTimeService.Now.Date > lockDate.LockDate.Date;
        }

        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        static IDateTimeService DateTimeService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }

        public static DateTime? BlockedDateByObjectType(RBD.Common.Enums.ObjectTypeCode code)
        {
            // Unlike IsDateLock, this takes the first row for the code before checking IsActive,
            // so an inactive first match yields null.
            var blockRestriction = Restrictions.Eq("ObjectTypeCode", (int)code);

            var result = ActiveRecordBase<DatLockDates>.FindFirst(blockRestriction);

            if (result == null || result.IsActive != true)
            {
                return null;
            }

            return result.LockDate;
        }

        public static bool IsNetworkDeliveryAllowed()
        {
            //3 – штаб волны 1/4
            //4 – штаб волны 2/4
            //5 – штаб волны 3/4
            var networkDeliveryCodes = new[] { 3, 4, 5 };
            // IsActive is not checked here, so any row with one of these codes counts.
            return FindAll().Any(x => networkDeliveryCodes.Contains(x.ObjectTypeCode));
        }

        public static DateTime? NetworkDeliveryAllowDate(int waveCode)
        {
            // Waves 1 to 3 map to their own object type codes; any other wave has no date.
            switch (waveCode)
            {
                case 1:
                    return BlockedDateByObjectType(RBD.Common.Enums.ObjectTypeCode.MaxWaveNetFirst);
                case 2:
                    return BlockedDateByObjectType(RBD.Common.Enums.ObjectTypeCode.MaxWaveNetSecond);
                case 3:
                    return BlockedDateByObjectType(RBD.Common.Enums.ObjectTypeCode.MaxWaveNetThird);
                default:
                    return null;
            }
        }

        #endregion static public
    }
}
