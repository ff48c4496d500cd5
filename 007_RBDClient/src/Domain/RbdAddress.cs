/*
 * Maps the rbd_Address table through Castle ActiveRecord and adds raw SQL reads for addresses. Two
 * static finders insert an IN (:ids) filter into a query template and pass it to
 * ActiveRecordExtensions.FindHugeData, which returns AddressDto rows; an empty id set returns an
 * empty list without a query. CountLink adds up how many school, current region and station rows
 * point to a saved address. FullAddress joins the zip code with the township, locality, street and
 * building parts into one line and collapses the parts that are empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using TORNETOR.Client.Dto;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Forms.Dialogs.Addresses.Utils;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Адрес
    /// </summary>
    [ActiveRecord("rbd_Address", Lazy = true)]
    public class RbdAddress : BaseGuidCreateDate<RbdAddress>
    {
        /// <summary>
        /// The WHERE condition goes into {0}. The inner joins to the three type dictionaries return
        /// type codes instead of ids, and they drop any address whose type id has no dictionary
        /// row.
        /// </summary>
        private const string FindDtoAllQuery =
            @"SELECT a.AddressId as DtoID ,
                    a.Region ,
                    a.ZipCode ,
                    lt.LocalityTypeCode AS LocalityType,
                    a.LocalityName ,
                    st.StreetTypeCode AS StreetType,
                    a.StreetName ,
                    bt.BuildingTypeCode AS BuildingType,
                    a.BuildingNumber,
                    a.CreateDate,
                    a.UpdateDate
            FROM rbd_Address a
            JOIN rbdc_LocalityTypes lt ON a.LocalityTypeID = lt.LocalityTypeID
            JOIN rbdc_StreetTypes st ON a.StreetTypeID = st.StreetTypeID
            JOIN rbdc_BuildingTypes bt ON a.BuildingTypeID = bt.BuildingTypeID
            WHERE {0}";

        /// <summary>
        /// Получить Dto адресов по ID адреса
        /// </summary>
        /// <param name="addressIds"> Id адресов </param>
        /// <returns> коллекция dto Адресов учебных организаций </returns>
        public static List<AddressDto> FindAllByIds(ICollection<Guid> addressIds)
        {
            // With no ids the method returns a new empty list and runs no query.
            if (!addressIds.Any())
            {
                return new List<AddressDto>();
            }

            // FindHugeData receives addressIds for the :ids placeholder and the finished query
            // text.
            return ActiveRecordExtensions.FindHugeData<AddressDto, RbdAddress, Guid>(addressIds, string.Format(FindDtoAllQuery, "AddressID IN (:ids)"));
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "AddressID", UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        [Property(NotNull = true)]
        public virtual string ZipCode { get; set; }

        /// <summary>
        /// Тип населенного пункта(г,д,с)
        /// </summary>
        [BelongsTo("LocalityTypeID", NotNull = true)]
        public virtual RbdcLocalityTypes LocalityType { get; set; }

        /// <summary>
        /// Название населенного пункта
        /// </summary>
        [Property(NotNull = true)]
        public virtual string LocalityName { get; set; }

        /// <summary>
        /// Тип улицы
        /// </summary>
        [BelongsTo("StreetTypeID", NotNull = true)]
        public virtual RbdcStreetTypes StreetType { get; set; }

        /// <summary>
        /// Название улицы
        /// </summary>
        [Property(NotNull = true)]
        public virtual string StreetName { get; set; }

        /// <summary>
        /// Тип здания
        /// </summary>
        [BelongsTo("BuildingTypeID", NotNull = true)]
        public virtual RbdcBuildingTypes BuildingType { get; set; }

        /// <summary>
        /// Номер здания
        /// </summary>
        [Property(NotNull = true)]
        public virtual string BuildingNumber { get; set; }

        /// <summary>
        /// Районы
        /// </summary>
        [BelongsTo("TownshipID", NotNull = true)]
        public virtual RbdTownships Township { get; set; }

        /// <summary>
        /// Получить Dto адресов по ID адреса
        /// </summary>
        /// <param name="addressIds"> Id адресов </param>
        /// <returns> коллекция dto Адресов учебных организаций </returns>
        public static List<AddressDto> FindDtoByIds(ICollection<Guid> addressIds)
        {
            if (!addressIds.Any())
            {
                return new List<AddressDto>();
            }
            // Unlike FindAllByIds, this query returns raw type ids instead of codes. It adds
            // TownshipID and the township OCATO cast to integer. Because of the inner join on
            // rbd_Townships, an address without a matching township row is not returned.
            const string queryFindSchoolAddreses =
                @"SELECT a.REGION AS Region,
	                        a.AddressID AS DtoID,
	                        a.ZipCode AS ZipCode,
	                        a.LocalityTypeID as LocalityType ,
	                        a.LocalityName AS LocalityName,
	                        a.StreetTypeID AS StreetType,
	                        a.StreetName AS StreetName,
	                        a.BuildingTypeID AS BuildingType,
	                        a.BuildingNumber AS BuildingNumber,
	                        a.TownshipID AS Township,
	                        CAST(t.OCATO AS INTEGER) AS OCATO,
                            a.CreateDate,
                            a.UpdateDate
                        FROM rbd_Address a
                        JOIN rbd_Townships t ON t.TownshipID = a.TownshipID
                        WHERE {0}";

            return ActiveRecordExtensions.FindHugeData<AddressDto, RbdAddress, Guid>(addressIds, string.Format(queryFindSchoolAddreses, "a.AddressID IN (:ids)"));
        }

        /// <summary>
        /// Подсчет количества связей между адресом
        /// </summary>
        public virtual int CountLink()
        {
            // An empty Id returns 0 at once, without querying.
            if (Id == Guid.Empty) return 0;


            // Each branch counts the references in one table. The constant typename column keeps
            // the branch rows distinct, because UNION without ALL merges identical rows. For
            // example, counts 2, 0 and 2 sum to 4; without typename, the two rows of 2 would merge
            // and the sum would be 2.
            var scalarQuery = new ScalarQuery<int>(typeof (RbdSchools), QueryLanguage.Sql,
                @"select cast (SUM(t.cntAdd) as int) 
                    from 
                    (
	                    select COUNT(*) as cntAdd, 'school' as typename from rbd_SchoolAddress sa
	                    where sa.AddressID = :Address
	                    union
	                    select COUNT(*) as cntAdd,'region' as typename from rbd_CurrentRegionAddress r
	                    where r.AddressID = :Address
	                    union
	                    select COUNT(*) as cntAdd, 'station' as typename from rbd_Stations st
	                    where st.AddressID = :Address
                    ) as t");
            // The named parameter :Address appears in all three branches and is bound once here.
            scalarQuery.SetParameter("Address", Id);
            return scalarQuery.Execute();
        }

        /// <summary>
        /// Адрес одной строкой
        /// </summary>
        public virtual string FullAddress
        {
            get
            {
                // Empty parts leave ", ," gaps in the text. The replace runs twice because a
                // single pass can leave a gap when two neighbouring parts are empty: "101000, , ,
                // ул X" becomes "101000, , ул X" and then "101000, ул X".
                var result = $"{ZipCode}, {FullTownshipName}, {FullLocalityName}, {FullStreetName}, {FullBuildingName}"
                    .Replace(", ,", ",").Replace(", ,", ",");
                // Trimming spaces and commas removes the separators left behind when the zip code
                // or the building part is empty.
                return result.Trim(' ', ',');
            }
        }

        private string FullTownshipName
        {
            // The township name appears only when AddressHelper.IncludeTownshipName accepts its
            // OCATO; otherwise this part is empty and FullAddress collapses it.
            get { return AddressHelper.IncludeTownshipName(Township.OCATO) ? Township.TownshipName : string.Empty; }
        }

        private string FullLocalityName
        {
            get
            {
                // A blank name drops the whole part, type abbreviation included, so no
                // abbreviation is left standing alone. The street and building parts follow the
                // same rule.
                if (StringIsEmpty(LocalityName))
                {
                    return string.Empty;
                }

                // The type ShortName is placed before the name, so LocalityType has to be loaded
                // whenever LocalityName has text.
                return $"{LocalityType.ShortName} {LocalityName}";
            }
        }

        private string FullStreetName
        {
            get
            {
                if (StringIsEmpty(StreetName))
                {
                    return string.Empty;
                }
                return $"{StreetType.ShortName} {StreetName}";
            }
        }

        private string FullBuildingName
        {
            get
            {
                if (StringIsEmpty(BuildingNumber))
                {
                    return string.Empty;
                }

                return $"{BuildingType.ShortName} {BuildingNumber}";
            }
        }

        private bool StringIsEmpty(string str)
        {
            // Null, empty and whitespace-only text are all treated as empty.
            return string.IsNullOrEmpty(str) || str.Trim().Length == 0;
        }
    }
}
