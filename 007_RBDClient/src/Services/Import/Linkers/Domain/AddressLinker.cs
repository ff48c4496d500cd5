/*
 * Links imported addresses to their township before they are saved. The constructor loads
 * Source.Address into the linker. LinkItem binds the address attributes, resolves the township
 * once per shared key and copies the result to every item in Items with that key, then tries to
 * attach the stored row. FillExists loads stored addresses whose ids appear in the source, and
 * AfterLink writes the linked set back to Source.Address when asked to replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    public class AddressLinker : LinkerBase<ImportEntity<AddressDto>, AddressDto, Guid>
    {
        public AddressLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.Address);
        }

        protected override void LinkItem(ImportEntity<AddressDto> entity)
        {
            base.BindAddressAttributes(entity, entity.Item);

            // The lookup is skipped when an earlier item with the same key already set TownshipDto
            // or IsTownshipBroken, so three items sharing one OCATO cause only one lookup.
            if (entity.Item.TownshipDto == null && !entity.Item.IsTownshipBroken)
            {
                // For these senders, unless the source is Iss, the township is found by OCATO code
                // rather than by township id.
                if ((WizardSettings.Sender == ImportSenderType.ImportAipku || WizardSettings.Sender == ImportSenderType.ImportGuo51) &&
                                     entity.ImportSource.SourceType != SourceType.Iss)
                {
                    // The key is copied to a local so both callbacks filter Items by the value
                    // read before the ref call.
                    var ocato = entity.Item.OCATO;
                    TryFindTownshipByOcato(ref entity, ocato,
                                        dto =>
                                        {
                                            foreach (var impDto in Items.Where(c => c.Item.OCATO == ocato))
                                            {
                                                // The township id is taken from the found DTO
                                                // because the match here was made by OCATO.
                                                impDto.Item.Township = dto.TownshipID;
                                                impDto.Item.TownshipDto = dto;
                                            }
                                        },
                                        () =>
                                        {
                                            foreach (var impDto in Items.Where(c => c.Item.OCATO == ocato))
                                                impDto.Item.IsTownshipBroken = true;
                                        });
                }
                else
                {
                    var townshipId = entity.Item.Township;
                    TryFindTownship(ref entity, entity.Item.Township,
                                    dto =>
                                    {
                                        foreach (var impDto in Items.Where(c => c.Item.Township == townshipId))
                                            impDto.Item.TownshipDto = dto;
                                    },
                                    () =>
                                    {
                                        foreach (var impDto in Items.Where(c => c.Item.Township == townshipId))
                                            impDto.Item.IsTownshipBroken = true;
                                    });
                }
            }
            else if (entity.Item.IsTownshipBroken)
            {
                // Only items that arrive already flagged are marked broken with a warning; the
                // flag is set by a failed lookup on an item with the same key.
                entity.IsBroken = true;
                entity.AddWarning("Не найдена обязательная связка - Район");
            }

            // Runs for every item, whether or not a township was found.
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<AddressDto>> items, bool replace)
        {
            if (replace)
            {
                // Without replace, Source.Address is left as it was.
                Source.Address = items.ToList();
            }
        }

        public override void FillExists()
        {
            // The HashSet drops repeated DtoIDs before the single query to
            // RbdAddress.FindDtoByIds.
            var intIds = new HashSet<Guid>();
            intIds.UnionWith(Source.Address.Select(c => c.Item.DtoID));
            var res = RbdAddress.FindDtoByIds(intIds);
            ExistsItems.UnionWith(res);

            InsertExistentsInSource(ExistsItems, false);
        }
    }
}
