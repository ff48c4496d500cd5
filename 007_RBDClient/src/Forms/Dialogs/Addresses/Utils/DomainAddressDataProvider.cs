/*
 * Builds a one-line address string from an IRbdAddress: zip code, region, township, locality,
 * street and building, joined by commas. Each part comes from a helper that returns an empty
 * string when the part is absent or excluded. The virtual region, township and type-name lookups
 * read dictionary tables through ActiveRecord FindAll, so subclasses can take those names from
 * other sources.
 */
using System;
using System.Linq;
using RBD.Client.Domain;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.Base;
using Castle.ActiveRecord;

namespace RBD.Client.Forms.Dialogs.Addresses.Utils
{
    public class DomainAddressDataProvider : IAddressDataProvider
    {
        public string ToAddressString(IRbdAddress address)
        {
            var result = string.Format("{0}, {1}, {2}, {3}, {4}, {5}",
                address.ZipCode,
                GetRegionName(),
                GetTownshipName(address),
                GetFullLocalityName(address),
                GetFullStreetName(address),
                GetFullBuildingName(address)
                ).Replace(", ,", ",")
                .Replace(", ,", ",");

            return result.Trim(' ', ',');
        }

        protected virtual string GetTownshipName(IRbdAddress address)
        {
            var tw = RbdTownships.FindAll().FirstOrDefault(x => x.TownshipID == address.TownshipId) ??
                     new RbdTownships {OCATO = "0"};

            return AddressHelper.IncludeTownshipName(tw.OCATO)
                       ? tw.TownshipName
                       : string.Empty;
        }

        private string GetFullLocalityName(IRbdAddress address)
        {
            if (StringIsEmpty(address.LocalityName))
            {
                return string.Empty;
            }

            return string.Format("{0} {1}", GetLocalityTypeName(address), address.LocalityName);
        }

        protected virtual string GetLocalityTypeName(IRbdAddress address)
        {
            // FindAll loads every locality type on each call; FirstOrDefault gives null when no Id
            // matches, and Return then receives string.Empty as its alternative value.
            var localityType = RbdcLocalityTypes.FindAll().FirstOrDefault(x => x.Id == address.LocalityTypeID);
            return localityType.Return(x => x.ShortName, string.Empty);
        }

        protected virtual string GetRegionName()
        {
            return AddressHelper.IncludeRegionName(AddressHelper.RegionCode)
                       ? AddressHelper.RegionShortName
                       : string.Empty;
        }

        private string GetFullStreetName(IRbdAddress address)
        {
            //STREET_TYPE == 28 - Проезд (без улицы), в этом случае улицу не указываем
            if (address.StreetTypeID == 28 || StringIsEmpty(address.StreetName))
            {
                return string.Empty;
            }

            return string.Format("{0} {1}", GetStreetTypeName(address), address.StreetName);
        }

        protected virtual string GetStreetTypeName(IRbdAddress address)
        {
            var type = RbdcStreetTypes.FindAll().FirstOrDefault(x => x.Id == address.StreetTypeID);
            return type.Return(x => x.ShortName, string.Empty);
        }

        /// <summary>
        /// True for null, empty or whitespace-only text, so a blank part is left out rather than
        /// printed as a bare type name.
        /// </summary>
        private bool StringIsEmpty(string str)
        {
            return string.IsNullOrEmpty(str) || str.Trim().Length == 0;
        }

        private string GetFullBuildingName(IRbdAddress address)
        {
            //5 - building строение без типа
            if (address.BuildingTypeID == 5 || StringIsEmpty(address.BuildingNumber))
            {
                return string.Empty;
            }

            return string.Format("{0} {1}", GetBuildingTypeName(address), address.BuildingNumber);
        }

        protected virtual string GetBuildingTypeName(IRbdAddress address)
        {
            var bt = RbdcBuildingTypes.FindAll().FirstOrDefault(x => x.Id == address.BuildingTypeID);
            return bt.Return(x => x.ShortName, string.Empty);
        }
    }
}
