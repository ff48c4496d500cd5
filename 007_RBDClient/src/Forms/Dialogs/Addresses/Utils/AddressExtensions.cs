/*
 * Maps addresses between the RbdAddress domain object, AddressDto and the flat AddressEntity,
 * formats them as strings and checks user input. ToEntity flattens an address into dictionary ids,
 * and FillModel resolves those ids back into dictionary records on an RbdAddress. ValidateModel
 * builds a list of problems over the same fields, using IsAddressValidSymbols for the free-text
 * parts. The one-argument ToAddressString uses a single provider shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Dictionaries;

namespace RBD.Client.Forms.Dialogs.Addresses.Utils
{
    public static class AddressExtensions
    {
        /// <summary>
        /// Допустимые в адресе символы: буквы, цифры, пробел и знаки - . , / ( ) № " '.
        /// Пустое значение допустимо: его отсутствие проверяется отдельно.
        /// </summary>
        private static readonly Regex AddressSymbols = new Regex(@"^[\p{L}\d\s\-\.,/()№""']*$");

        public static bool IsAddressValidSymbols(this string value)
        {
            // Null or empty skips the regex and counts as valid, so a missing value is reported
            // only by the separate required-field checks.
            return string.IsNullOrEmpty(value) || AddressSymbols.IsMatch(value);
        }

        /// <summary>
        /// Created once, when the class is first used, and shared by every call to the one-argument
        /// ToAddressString.
        /// </summary>
        private static readonly IAddressDataProvider AddressBuilder = new DomainAddressDataProvider();


        public static string ToAddressString(this IRbdAddress address)
        {
            return AddressBuilder.ToAddressString(address);
        }

        /// <summary>
        /// Lets the caller swap in a different formatting provider for a single call.
        /// </summary>
        public static string ToAddressString(this IRbdAddress address, IAddressDataProvider provider)
        {
            return provider.ToAddressString(address);
        }

        public static AddressEntity ToEntity(this RbdAddress address)
        {
            return ToEntity(address, false);
        }

        /// <summary>
        /// Reads Id from each referenced dictionary object, so a null LocalityType, StreetType,
        /// BuildingType or Township throws NullReferenceException.
        /// </summary>
        public static AddressEntity ToEntity(this RbdAddress address, bool isGeneral)
        {
            return new AddressEntity
            {
                Id = address.Id,
                ZipCode = address.ZipCode,
                LocalityTypeID = address.LocalityType.Id,
                LocalityName = address.LocalityName,
                StreetTypeID = address.StreetType.Id,
                StreetName = address.StreetName,
                BuildingTypeID = address.BuildingType.Id,
                BuildingNumber = address.BuildingNumber,
                TownshipId = address.Township.TownshipID,
                IsGeneral = isGeneral
            };
        }

        /// <summary>
        /// The cast requires the DTO to derive from DtoBase, or InvalidCastException is thrown;
        /// IsGeneral is not set, so it keeps its default value.
        /// </summary>
        public static AddressEntity ToEntity(this AddressDto address)
        {
            return new AddressEntity
            {
                Id = ((DtoBase)address).DtoID,
                ZipCode = address.ZipCode,
                LocalityTypeID = address.LocalityType,
                LocalityName = address.LocalityName,
                StreetTypeID = address.StreetType,
                StreetName = address.StreetName,
                BuildingTypeID = address.BuildingType,
                BuildingNumber = address.BuildingNumber,
                TownshipId = address.Township
            };
        }

        public static void FillModel(this RbdAddress address, AddressEntity entity)
        {
            // All four ids are checked before any field is written, so a missing id throws and
            // leaves the address untouched.
            if (!entity.LocalityTypeID.HasValue)
                throw new ApplicationException(string.Format("Не указан '{0}'",
                                                             typeof(RbdcLocalityTypes).GetDescription()));
            if (!entity.StreetTypeID.HasValue)
                throw new ApplicationException(string.Format("Не указан '{0}'",
                                                             typeof(RbdcStreetTypes).GetDescription()));
            if (!entity.BuildingTypeID.HasValue)
                throw new ApplicationException(string.Format("Не указан '{0}'",
                                                             typeof(RbdcBuildingTypes).GetDescription()));
            if (!entity.TownshipId.HasValue)
                throw new ApplicationException(string.Format("Не указан '{0}'",
                                                             typeof(RbdTownships).GetDescription()));

            address.ZipCode = entity.ZipCode;
            address.LocalityType = RbdcDictionary<RbdcLocalityTypes>.Find(entity.LocalityTypeID);
            address.LocalityName = entity.LocalityName;
            address.StreetType = RbdcDictionary<RbdcStreetTypes>.Find(entity.StreetTypeID);
            address.StreetName = entity.StreetName;
            address.BuildingType = RbdcDictionary<RbdcBuildingTypes>.Find(entity.BuildingTypeID);
            address.BuildingNumber = entity.BuildingNumber;
            // Township is loaded through ActiveRecord by primary key, while the other references
            // are looked up through the dictionary cache.
            address.Township = ActiveRecordBase<RbdTownships>.Find(entity.TownshipId);
        }

        public static List<AddressEntity> Clone(this IEnumerable<AddressEntity> list)
        {
            // Returns a new list of per-item clones, so editing the copies does not change the
            // source entities; a null list throws.
            return list.Select(x => (AddressEntity)x.Clone()).ToList();
        }

        /// <summary>
        /// Every failed check adds its own line instead of stopping at the first, so the user sees
        /// all problems at once.
        /// </summary>
        public static bool ValidateModel(this IRbdAddress address, out string message)
        {
            var builder = new StringBuilder();
            if (address.TownshipId == null) builder.AppendLine("Не задан район");
            if (address.LocalityTypeID == null) builder.AppendLine("Не задан тип населенного пункта");
            if (string.IsNullOrEmpty(address.ZipCode)) builder.AppendLine("Не задан почтовый индекс");
            if (address.StreetTypeID == null) builder.AppendLine("Не задан тип улицы");
            if (address.BuildingTypeID == null) builder.AppendLine("Не задан тип здания");

            if (string.IsNullOrEmpty(address.LocalityName))
                builder.AppendLine("Не задано наименование населенного пункта");

            // Street type 28 is exempt from both the street-name requirement and the street-name
            // symbol check below.
            if (address.StreetTypeID != 28 && string.IsNullOrEmpty(address.StreetName))
                builder.AppendLine("Не задано наименование улицы");

            // Building type 5 is exempt in the same way from the building-number checks.
            if (address.BuildingTypeID!=5 && string.IsNullOrEmpty(address.BuildingNumber))
                builder.AppendLine("Не задан номер дома");

            // A null locality name passes here because it has already been reported as missing
            // above.
            if (!address.LocalityName.IsAddressValidSymbols())
                builder.AppendLine("В наименование населенного пункта содержатся недопустимые символы");

            if (address.StreetTypeID != 28 && !address.StreetName.IsAddressValidSymbols())
                builder.AppendLine("В наименование улицы содержатся недопустимые символы");

            if (address.BuildingTypeID!=5 && !address.BuildingNumber.IsAddressValidSymbols())
                builder.AppendLine("В строке номер здания содержатся недопустимые символы");

            message = builder.ToString();
            // Valid only when no line was appended; in that case message is an empty string.
            return builder.Length == 0;
        }
    }
}
