/*
 * Reuses the base address formatting but takes region, township and type names from a DTO and a
 * supplied township list instead of querying dictionary tables. Only the lookups are overridden;
 * the zip code and the locality, street and building names still come from the IRbdAddress passed
 * to ToAddressString.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

namespace RBD.Client.Forms.Dialogs.Addresses.Utils
{
    public class DtoAddressDataProvider : DomainAddressDataProvider
    {
        private readonly AddressDto _addressDto;
        private readonly List<TownshipsDto> _townships;

        public DtoAddressDataProvider(AddressDto addressDto, IEnumerable<TownshipsDto> townships)
        {
            _addressDto = addressDto;
            // Copying into a list enumerates the townships once, at construction, so later lookups
            // do not depend on the caller's sequence.
            _townships = new List<TownshipsDto>(townships);
        }

        protected override string GetRegionName()
        {
            return AddressHelper.IncludeRegionName(_addressDto.Region)
                       ? AddressHelper.GetRegionShortName(_addressDto.RegionDto.Return(x => x.RegionName, string.Empty))
                       : string.Empty;
        }

        protected override string GetTownshipName(IRbdAddress address)
        {
            var township = _townships.FirstOrDefault(x => x.TownshipID == address.TownshipId) ??
                           new TownshipsDto();

            return AddressHelper.IncludeTownshipName(township.OCATO.ToString())
                       ? township.TownshipName
                       : string.Empty;
        }

        protected override string GetLocalityTypeName(IRbdAddress address)
        {
            // The type-name overrides ignore the address argument and read _addressDto, so the DTO
            // must describe the same address being formatted.
            return _addressDto.LocalityTypeDto.Return(x => x.LocalityTypeShName, string.Empty);
        }

        protected override string GetStreetTypeName(IRbdAddress address)
        {
            return _addressDto.StreetTypeDto.Return(x => x.StreetTypeShName, string.Empty);
        }

        protected override string GetBuildingTypeName(IRbdAddress address)
        {
            return _addressDto.BuildingTypeDto.Return(x => x.BuildingTypeShName, string.Empty);
        }
    }
}
