/*
 * Maps typed property values attached to a station and loads them in bulk as DTOs through a native
 * SQL template. The template's WHERE placeholder is filled with a station id filter before it is
 * handed to the shared large-data helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using NHibernate.Linq;
using NHibernate;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Client.Services;
using RBD.Client.Common.Extensions;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_StationProperties", Lazy = true)]
    public class RbdStationPropeties : BaseGuidCreateDate<RbdStationPropeties>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationPropertyId", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [BelongsTo("StationID", NotNull = true)]
        public virtual RbdStations Station { get; set; }

        [Property(NotNull = true)]
        public virtual StationPropertyType PropertyType { get; set; }

        [Property]
        public virtual string PropertyValue { get; set; }

        [Property]
        public virtual DateTime? PropertyDate { get; set; }
        
        [Property("IsDeleted")]
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Both timestamps are set when the object is built, so an instance that is never saved
        /// still carries them.
        /// </summary>
        public RbdStationPropeties()
        {
            CreateDate = DateTimeService.Now;
            UpdateDate = DateTimeService.Now;
        }

        #region Dto
        public static IEnumerable<StationPropertiesDto> FindDtoAllByStations(IEnumerable<Guid> guids)
        {
            // An empty input returns an empty list without running the query.
            if (!guids.Any())
            {
                return new List<StationPropertiesDto>();
            }
            // The IN clause takes the ids as the :ids parameter; the SQL text itself holds only
            // the placeholder.
            return guids.FindHugeData<StationPropertiesDto, RbdStationPropeties, Guid>(string.Format(FindDtoAll_Query, "pp.StationID IN (:ids)"));
        }

        /// <summary>
        /// The enum and flag columns are cast to INTEGER, and the aliases are named after DTO
        /// members, such as DtoID and IsDeletedProperty. {0} must be replaced by a valid WHERE
        /// condition before execution.
        /// </summary>
        private const string FindDtoAll_Query = @"SELECT 
                    pp.StationPropertyId  as DtoID,
                    pp.StationID          as Station,
                    CAST(pp.PropertyType  AS INTEGER) as PropertyType,
                    pp.PropertyValue as PropertyValue,
                    pp.PropertyDate as PropertyDate,
                    pp.CreateDate as CreateDate,
                    pp.UpdateDate as UpdateDate,
                    pp.Region as REGION  ,
                    CAST(pp.IsDeleted AS INTEGER) as IsDeletedProperty                                      
                FROM rbd_StationProperties pp	                
                WHERE {0}";
        /// <summary>
        /// The container is asked for the date service on every access.
        /// </summary>
        protected static IDateTimeService DateTimeService { get { return WinsdorContainer.GetContainer.Resolve<IDateTimeService>(); } }
        #endregion
    }
}
