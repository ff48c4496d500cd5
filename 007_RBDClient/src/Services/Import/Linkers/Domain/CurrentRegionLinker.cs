/*
 * Links the current-region DTO, keyed by Guid, for import. If the source has no region, the
 * constructor looks up the region for Key.Region in the database and adds it as an import entity
 * before handing the list to the base linker. Corrections cleans the contact strings for some
 * senders and turns every null text field into an empty string. LinkItem attaches to each region
 * the addresses from Source.CurrentRegionAddress that point at its DtoID. AfterLink can replace
 * the source list, and FillExists adds all database regions as existing items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

using WDto = TORNETOR.Client.Dto.CurrentRegionDto;

namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линковщик сущностей типа WDto
    /// </summary>
    public class CurrentRegionLinker : LinkerBase<ImportEntity<WDto>, WDto, Guid>
    {
        #region Конструкторы

        public CurrentRegionLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            // A region already present in the source is used as is; if TryFind returns null, the
            // list stays empty and the base linker gets nothing.
            if (source.CurrentRegions.Count == 0)
            {
                var region = RbdCurrentRegion.TryFind(Key.Region);

                if (region!=null)
                    source.CurrentRegions.Add(region.ToDto().ToImportEntity());
            }
            

            LinkerFill(source.CurrentRegions);
        }

        #endregion

        #region Прототипы производных функций

        protected override void Corrections(ImportEntity<WDto> entity)
        {
            // Contact validation runs only for ValnorenReceive when the key is a Valnoren one, or
            // for RCOIPPE; other senders keep these strings unchecked.
            if ((WizardSettings.Sender == ImportSenderType.ValnorenReceive  &&  Key.IsValnoren) || WizardSettings.Sender == ImportSenderType.RCOIPPE)
            {
                // Each contact string is kept only if it is non-empty and passes its validator,
                // otherwise it becomes empty. For example, an email list that fails IsEmailsString
                // is cleared, and a null one becomes an empty string.
                entity.Item.GEKEMails = (!String.IsNullOrEmpty(entity.Item.GEKEMails)
                                         &&
                                         DataValidators.IsEmailsString(entity.Item.GEKEMails))
                                            ? entity.Item.GEKEMails : String.Empty;

                entity.Item.RCOIEMails = (!String.IsNullOrEmpty(entity.Item.RCOIEMails)
                                          &&
                                          DataValidators.IsEmailsString(entity.Item.RCOIEMails))
                                             ? entity.Item.RCOIEMails : String.Empty;

                entity.Item.VALNORENPhones = (!String.IsNullOrEmpty(entity.Item.VALNORENPhones)
                                          &&
                                          DataValidators.IsPhonesString(entity.Item.VALNORENPhones))
                                             ? entity.Item.VALNORENPhones : String.Empty;


                entity.Item.GEKPhones = (!String.IsNullOrEmpty(entity.Item.GEKPhones)
                                         &&
                                         DataValidators.IsPhonesString(entity.Item.GEKPhones))
                                            ? entity.Item.GEKPhones : String.Empty;

                // Fax strings are checked with the phone validator, the same as phone strings.
                entity.Item.VALNORENFaxs = (!String.IsNullOrEmpty(entity.Item.VALNORENFaxs)
                                        &&
                                        DataValidators.IsPhonesString(entity.Item.VALNORENFaxs))
                                           ? entity.Item.VALNORENFaxs : String.Empty;

                entity.Item.GEKFaxs = (!String.IsNullOrEmpty(entity.Item.GEKFaxs)
                                       &&
                                       DataValidators.IsPhonesString(entity.Item.GEKFaxs))
                                          ? entity.Item.GEKFaxs : String.Empty;
            }

            // This runs for every sender, so after Corrections none of these text fields is null,
            // whether or not the validation branch ran.
            entity.Item.Name        = entity.Item.Name ?? String.Empty;
            entity.Item.EGEWWW      = entity.Item.EGEWWW ?? String.Empty;
            entity.Item.GEKDFio     = entity.Item.GEKDFio ?? String.Empty;
            entity.Item.GEKEMails   = entity.Item.GEKEMails ?? String.Empty;
            entity.Item.GEKFaxs     = entity.Item.GEKFaxs ?? String.Empty;
            entity.Item.GEKPhones   = entity.Item.GEKPhones ?? String.Empty;
            entity.Item.VALNORENName    = entity.Item.VALNORENName ?? String.Empty;
            entity.Item.VALNORENAddress = entity.Item.VALNORENAddress ?? String.Empty;
            entity.Item.RCOIDFio    = entity.Item.RCOIDFio ?? String.Empty;
            entity.Item.RCOIDPosition = entity.Item.RCOIDPosition ?? String.Empty;
            entity.Item.RCOIEMails  = entity.Item.RCOIEMails ?? String.Empty;
            entity.Item.VALNORENFaxs    = entity.Item.VALNORENFaxs ?? String.Empty;
            entity.Item.VALNORENLawAddress = entity.Item.VALNORENLawAddress ?? String.Empty;
            entity.Item.VALNORENPhones  = entity.Item.VALNORENPhones ?? String.Empty;
            entity.Item.VALNORENProperty= entity.Item.VALNORENProperty ?? String.Empty;
        }

        protected override void LinkItem(ImportEntity<WDto> entity)
        {
            // The ref call may replace the entity, so the DtoID used for matching addresses is
            // read afterwards.
            TryToAttachDbItem(ref entity);
            //Получить ссылки на адреса
            var id = entity.Item.DtoID;
            // Addresses are matched by their CurrentRegion field against this region's DtoID; an
            // address with any other value is left unattached.
            var refs = from x in Source.CurrentRegionAddress
                       where x.Item.CurrentRegion == id
                       select x;
            // ToArray runs the query once, before the loop starts.
            foreach (var item in refs.ToArray())
            {
                // Raising OnExclude on the region then calls ExcludeLeafs on each attached
                // address.
                entity.Item.OnExclude += item.ExcludeLeafs;
                entity.Item.CurrentRegionAddress.Add (item.Item);
            }
        }

        protected override void AfterLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            // Without replace, the source's region list is left unchanged.
            if (replace)
                Source.CurrentRegions = items.ToList();
        }

        public override void FillExists()
        {
            // ExistsItems collects all database regions as DTOs, which are then inserted into the
            // source with the flag off.
            ExistsItems.UnionWith(RbdCurrentRegion.FindAll().ToDto());
            InsertExistentsInSource(ExistsItems, false);
        }

        #endregion
    }
}
