/*
 * Links imported auditorium-subject DTOs, keyed by Guid, to database rows and to their
 * auditoriums. The constructor hands the source's AuditoriumsSubjects list to the base linker.
 * Each item is first matched against the database and then bound to an auditorium, so that the
 * auditorium's OnProcessParents event calls the item's ProcessParents handler. When replace is
 * set, the linked set becomes the new source list. FillExists loads database rows only for
 * auditorium keys that no linked pair covers yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Common.Enums;

using WDto = TORNETOR.Client.Dto.AuditoriumsSubjectsDto;



namespace RBD.Client.Services.Import.Linkers.Domain
{
    /// <summary>
    /// Линковщик сущностей типа WDto
    /// </summary>
    public class AuditoriumsSubjectsLinker : LinkerBase<ImportEntity<WDto>, WDto, Guid>
    {
        #region Конструкторы

        public AuditoriumsSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists )
            : base(source, group,fillExists)
        {
            LinkerFill(source.AuditoriumsSubjects);
        }

        #endregion

        #region Прототипы производных функций

        protected override void BeforeLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            // With replace true, the field keeps whatever it held before.
            if (!replace)
                _auditoriums_dict = null; //Если не будем заменять содержимое источника, то без определения принадлежности аудиторий не обойдёмся.
        } 

        protected override void LinkItem(ImportEntity<WDto> entity)
        {
            // Passing by ref lets the call swap the local entity, so BindAuditorium below works on
            // whatever the attach step left in it.
            TryToAttachDbItem(ref entity);
            // Raising OnProcessParents on the bound auditorium then runs this subject item's
            // ProcessParents.
            BindAuditorium(entity, entity.Item,(item,aud) => aud.OnProcessParents += item.ProcessParents); 
        }

        protected override void AfterLink(HashSet<ImportEntity<WDto>> items, bool replace)
        {
            if (replace)
                Source.AuditoriumsSubjects = items.ToList();
        }

        public override void FillExists()
        {
            // These two senders skip the database lookup entirely, so no existing rows are added
            // for them.
            if(WizardSettings.Sender == ImportSenderType.ValnorenSend||WizardSettings.Sender==ImportSenderType.RCOIPPE)
                return;

            var linkedKeys = new HashSet<AuditoriumSurrogateKey>(
                from c in Source.AuditoriumsSubjects
                where c.Linked
                select c.Item.AuditoriumSurrogateKey);

            // Example: if auditorium A has a linked pair, auditorium B has none, and C has only an
            // unlinked, non-forced pair, the set is {B, C}; forced entries never enter, and the
            // HashSet drops keys that appear in both parts.
            var toUnion = new HashSet<AuditoriumSurrogateKey>((
                from c in Source.Auditoriums
                where !c.Forced && !linkedKeys.Contains(c.Item.AuditoriumSurrogateKey)
                select c.Item.AuditoriumSurrogateKey)
                .Concat(
                from c in Source.AuditoriumsSubjects
                where !c.Forced && !c.Linked
                select c.Item.AuditoriumSurrogateKey));

            var queryItems = new HashSet<WDto>(RbdAuditoriumsSubjects.FindAllBySurrogateKeys(toUnion));

            // Whether the rows are inserted with the PPE export flag depends on the sender's
            // export settings.
            InsertExistentsInSource(queryItems, Source.Sender.ExportSettings.ExportPpe);
        }

        #endregion
    }
}
