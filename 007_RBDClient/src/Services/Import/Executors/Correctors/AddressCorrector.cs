/*
 * Rebuilds readable address strings and station time zones in an ImportDataSource, then gives
 * every owner of a shared AddressDto its own copy. The public entry point runs four passes in a
 * fixed order: stations, school addresses, current region addresses, and finally splitting shared
 * addresses. The three description passes each format an address with
 * AddressExtensions.ToAddressString, using a DtoAddressDataProvider built from that address and
 * the source's townships. The school and region passes then fill a law-address field from the
 * address of type 2, and a combined address field from the sorted descriptions of type 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Forms.Dialogs.Addresses.Utils;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Executors.Correctors
{
    /// <summary>
    /// Актуализация адресов и часовых поясов в импортируемых данных
    /// </summary>
    public static class AddressCorrector
    {
        /// <summary>
        /// Descriptions are stored on the owning DTOs rather than on the AddressDto, so the copies
        /// made by the last pass leave the computed strings in place.
        /// </summary>
        public static void ActualizeAddressAndTimeZone(this ImportDataSource dataSource)
        {
            ActualizeStationsAddressAndTimeZone(dataSource);
            ActualizeSchoolAddress(dataSource);
            ActualizeCurrentRegionAddress(dataSource);
            FindManyRelationOnAddressAndFix(dataSource);
        }

        /// <summary>
        /// For each station with an AddressDto, sets StationAddress, and sets TimeZoneId when the
        /// address has a township. A station with an address but no township keeps its previous
        /// TimeZoneId.
        /// </summary>
        private static void ActualizeStationsAddressAndTimeZone(this ImportDataSource dataSource)
        {
            // Takes a snapshot of the station DTOs with ToArray before changing them.
            var stations = dataSource.Stations.Select(x => x.Item).ToArray();

            foreach (var station in stations)
            {
                if (station.AddressDto == null)
                    continue;

                var address = station.AddressDto;
                var townships = dataSource.Townships.Select(x => x.Item);
                station.StationAddress = AddressExtensions.ToAddressString(address.ToEntity(), new DtoAddressDataProvider(address, townships));

                if (address.TownshipDto != null)
                {
                    var township = address.TownshipDto;
                    // The time zone always comes from the address's township, never from the
                    // station itself.
                    station.TimeZoneId = township.TimeZone;
                }
            }
        }

        private static void ActualizeSchoolAddress(this ImportDataSource dataSource)
        {
            var schools = dataSource.Schools.Select(x => x.Item).ToArray();

            foreach (var school in schools)
            {
                // First refreshes the description of every address of this school that has an
                // AddressDto. Addresses without one keep whatever description they already had.
                foreach (var schoolAddress in dataSource.GetSchoolAddress(school.DtoID))
                {
                    if (schoolAddress.AddressDto == null)
                        continue;

                    var address = schoolAddress.AddressDto;
                    var townships = dataSource.Townships.Select(x => x.Item);
                    schoolAddress.AddressDescription = AddressExtensions.ToAddressString(address.ToEntity(), new DtoAddressDataProvider(address, townships));
                }

                // Юридический адрес
                var lawAddress = dataSource.GetSchoolAddress(school.DtoID).FirstOrDefault(x => x.AddressType == 2);
                // Uses only the first address of type 2. If there is none, or it has no
                // AddressDto, LawAddress is left unchanged.
                if (lawAddress != null && lawAddress.AddressDto != null)
                {
                    school.LawAddress = lawAddress.AddressDescription;
                }

                // Фактические адреса
                var addresses = dataSource.GetSchoolAddress(school.DtoID)
                    .Where(x => x.AddressType == 1)
                    .Select(x => x.AddressDescription)
                    .OrderBy(x => x)
                    .ToList();
                // Addresses of type 1 are included even when their AddressDto is null, using their
                // stored description. If there are none, Address is left unchanged. Descriptions
                // are sorted with the default string comparer before being passed to ListToString
                // with the "; " separator.
                if (addresses.Any())
                {
                    school.Address = StringExtension.ListToString(addresses, "; ");
                }
            }
        }

        private static void ActualizeCurrentRegionAddress(this ImportDataSource dataSource)
        {
            var regions = dataSource.CurrentRegions.Select(x => x.Item).ToArray();

            foreach (var region in regions)
            {
                // Regions read their addresses from their own CurrentRegionAddress collection,
                // while schools look theirs up through GetSchoolAddress.
                foreach (var regionAddress in region.CurrentRegionAddress)
                {
                    if (regionAddress.AddressDto == null)
                        continue;

                    var address = regionAddress.AddressDto;
                    var townships = dataSource.Townships.Select(x => x.Item);
                    regionAddress.AddressDescription = AddressExtensions.ToAddressString(address.ToEntity(), new DtoAddressDataProvider(address, townships));
                }

                // Юридический адрес
                var lawAddress = region.CurrentRegionAddress.FirstOrDefault(x => x.AddressType == 2);
                if (lawAddress != null && lawAddress.AddressDto != null)
                {
                    region.VALNORENLawAddress = lawAddress.AddressDescription;
                }

                // Фактические адреса
                var addresses = region.CurrentRegionAddress
                    .Where(x => x.AddressType == 1)
                    .Select(x => x.AddressDescription)
                    .OrderBy(x => x)
                    .ToArray();
                if (addresses.Any())
                {
                    // For example, descriptions "B street" and "A street" become "A street; B
                    // street".
                    region.VALNORENAddress = string.Join("; ", addresses);
                }
            }
        }

        /// <summary>
        /// Поиск адресов, на которые ссылаются несколько объектов, и создание для каждого объекта своей копии адреса
        /// </summary>
        private static void FindManyRelationOnAddressAndFix(this ImportDataSource dataSource)
        {
            // Gathers one owner–address pair for each station, school address and region address
            // that has a non-null AddressDto.
            var links = new List<AddressLink>();

            var stationLinks = dataSource.Stations
                .Where(x => x.Item.AddressDto != null)
                .Select(x => new AddressLink { Address = x.Item.AddressDto, Dto = x.Item });
            links.AddRange(stationLinks);

            var schoolLinks = dataSource.SchoolAddress
                .Where(x => x.Item.AddressDto != null)
                .Select(x => new AddressLink { Address = x.Item.AddressDto, Dto = x.Item });
            links.AddRange(schoolLinks);

            var regionLinks = dataSource.CurrentRegionAddress
                .Where(x => x.Item.AddressDto != null)
                .Select(x => new AddressLink { Address = x.Item.AddressDto, Dto = x.Item });
            links.AddRange(regionLinks);

            var createdAddresses = new List<ImportEntity<AddressDto>>();

            // Groups the pairs by AddressDto using its equality and keeps only groups with more
            // than one owner. For example, if three owners share one address, the first keeps it
            // and two clones are created.
            var groups = links.GroupBy(x => x.Address).Where(x => x.Count() > 1);

            foreach (var group in groups)
            {
                var firstLink = group.First();
                var sourceAddress = firstLink.Address;
                // The first owner is skipped, so it keeps the original address and its ID.
                var queue = new Queue<AddressLink>(group.Skip(1));

                while (queue.Any())
                {
                    var link = queue.Dequeue();

                    var newAddress = (AddressDto)sourceAddress.Clone();
                    // Each clone gets a fresh DtoID, so it is a separate record. Both the
                    // AddressDto reference and the Address ID on the owner are updated below, so
                    // the two agree.
                    newAddress.DtoID = Guid.NewGuid();

                    var dto = link.Dto;
                    // Only these three owner types are ever added to the links, so each link
                    // matches one branch.
                    if (dto is StationsDto)
                    {
                        var station = (StationsDto)dto;
                        station.AddressDto = newAddress;
                        station.Address = newAddress.DtoID;
                    }
                    else if (dto is SchoolAddressDto)
                    {
                        var schoolAddress = (SchoolAddressDto)dto;
                        schoolAddress.AddressDto = newAddress;
                        schoolAddress.Address = newAddress.DtoID;
                    }
                    else if (dto is CurrentRegionAddressDto)
                    {
                        var regionAddress = (CurrentRegionAddressDto)dto;
                        regionAddress.AddressDto = newAddress;
                        regionAddress.Address = newAddress.DtoID;
                    }

                    var entity = new ImportEntity<AddressDto>(newAddress);
                    // The new entity is tagged with a synthetic import source labelled as created
                    // automatically, because it comes from no input file.
                    entity.ImportSource = new ImportSourceFile(Guid.Empty, "Создано автоматически", SourceType.ExcelFile);
                    // The clone is registered in the source's Address collection and is also
                    // tracked separately, so that only new addresses go to the linker.
                    dataSource.Address.Add(entity);
                    createdAddresses.Add(entity);
                }
            }

            if (createdAddresses.Any())
            {
                // AddressLinker runs over the created entities only, and only when at least one
                // copy was made.
                new AddressLinker(dataSource, ImportGroup.Address, false).Link(createdAddresses, false);
            }
        }

        /// <summary>
        /// Pairs an address with the DTO that refers to it, so the owner can be repointed to a
        /// clone.
        /// </summary>
        private class AddressLink
        {
            public AddressDto Address { get; set; }

            public DtoBase Dto { get; set; }
        }
    }
}
