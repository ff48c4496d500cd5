/*
 * Maps one attribute value of a registration-station worker: an attribute type, a text value, an
 * optional date and a deleted flag. The bulk lookup puts a condition into a raw SQL template and
 * returns DTOs for many workers at once, leaving out one attribute type. The other lookup uses
 * criteria to return the entities of one worker and one attribute type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Certificates
{
    /// <summary>
    /// Lazy mapping lets NHibernate hand out proxies; BaseGuidKey.Equals compares their classes
    /// without loading them.
    /// </summary>
    [ActiveRecord("rbd_StationWorkerProperties", Lazy = true)]
    public class RbdStationWorkerProperties : BaseGuidKey<RbdStationWorkerProperties>
    {
        /// <summary>
        ///Идентификатор параметра установки работника пункта регистрации
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "StationWorkerParamID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get;  set; }

                /// <summary>
        /// Дата создания записи
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get; set; }

        /// <summary>
        /// Дата обновления записи
        /// </summary>
        [Property]
        public virtual DateTime UpdateDate { get; set; }

        /// <summary>
        /// Идентификатор работника
        /// </summary>
        [BelongsTo("StationWorkerID")]
        public virtual RbdStationWorkers StationWorker { get; set; }

        /// <summary>
        /// Идентификатор справочника "Атрибуты работника пункта регистрации"
        /// </summary>
        [Property("PropertyType")]
        public virtual WorkerPropopertyType ParamCode { get; set; }

        /// <summary>
        /// Значение
        /// </summary>
        [Property("PropertyValue")]
        public virtual string ParamValue { get; set; }

        /// <summary>
        /// Дата установка параметра (если параметр устанавливается с определенным сроком)
        /// </summary>
        [Property("PropertyDate")]
        public virtual DateTime? PropertyDate { get; set; }

        /// <summary>
        /// Neither lookup here filters on this flag, so rows marked deleted are returned too, with
        /// the flag set.
        /// </summary>
        [Property("IsDeleted")]
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// The {0} slot takes the WHERE condition. The CASTs return the enum and flag columns as
        /// integers. The LEFT JOIN keeps a property row even when no matching worker row exists,
        /// and its StationWorker value is then null.
        /// </summary>
        private const string FindDtoAllQuery = @"SELECT
                      p.StationWorkerParamID AS DtoID
                     ,rsw.StationWorkerID AS StationWorker
                     ,CAST(p.PropertyType AS INTEGER) AS PropertyType
                     ,p.PropertyValue AS PropertyValue
                     ,p.PropertyDate AS PropertyDate
                     ,p.CreateDate AS CreateDate
                     ,p.UpdateDate AS UpdateDate
                     ,p.REGION AS REGION
                     ,CAST(p.IsDeleted AS INTEGER) AS IsDeletedProperty
                FROM rbd_StationWorkerProperties p
                LEFT JOIN rbd_StationWorkers rsw ON p.StationWorkerID = rsw.StationWorkerID
                WHERE {0}";

        /// <summary>
        /// Получить все параметры для рабочих, которые не имеют статуса NeedCertificate
        /// </summary>
        /// <param name="guids">
        /// Список Id рабочих
        /// </param>
        /// <returns>
        /// Список параметров в виде Dto-шек
        /// </returns>
        public static List<StationWorkerPropertyDto> FindDtoAllByWorkerWithoutNeedCertificate(
            IEnumerable<Guid> guids)
        {
            // An empty id list returns an empty list without building or running the query.
            if (!guids.Any())
            {
                return new List<StationWorkerPropertyDto>();
            }
            // The condition binds the worker ids to :ids and the excluded attribute type to
            // :NeedCertificate, passed as its integer value to match the integer enum column.
            return ActiveRecordExtensions.FindHugeData<StationWorkerPropertyDto, RbdStationWorkerProperties, Guid>(guids,
                string.Format(FindDtoAllQuery, "p.StationWorkerID IN (:ids) and p.PropertyType != :NeedCertificate "),
                                                                             new KeyValuePair<string, object>(
                                                                                 "NeedCertificate", (int)WorkerPropopertyType.NeedCertificate));
        }

        public static RbdStationWorkerProperties[] FindAll(Guid stationWorkerId, WorkerPropopertyType propopertyType)
        {
            // Both restrictions must hold, so the result holds every row of that worker with that
            // attribute type, deleted or not.
            return FindAll(Restrictions.Eq("StationWorker.Id", stationWorkerId),
                           Restrictions.Eq("ParamCode", propopertyType));
        }
    }
}
