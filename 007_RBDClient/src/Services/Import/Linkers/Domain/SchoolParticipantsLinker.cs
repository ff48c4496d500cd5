/*
 * Links imported school-participant records to existing database records and to their school and
 * participants. The constructor fills the linker from the source's school participants. Each item
 * is then matched to a stored record and bound to its school and participants. With replace on,
 * the linked set overwrites the source list. FillExists gathers ids from unforced, unlinked source
 * data, looks up matching stored records in bulk and inserts them into the source.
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
    public class SchoolParticipantsLinker : LinkerBase<ImportEntity<SchoolParticipantDto>, SchoolParticipantDto, Guid>
    {
        public SchoolParticipantsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.SchoolParticipants);
        }

        protected override void BeforeLink(HashSet<ImportEntity<SchoolParticipantDto>> items, bool replace)
        {
            // Without replace, both lookup dictionaries are cleared to null before linking.
            if (!replace)
            {
                _schools_dict = null;
                _participants_dict = null;
            }
        }

        protected override void LinkItem(ImportEntity<SchoolParticipantDto> entity)
        {
            TryToAttachDbItem(ref entity);

            //Загружаем зависимые объекты
            BindSchool(entity, entity.Item, (school, item) =>
            {
            });
            // Each bound participant's OnProcessParents event gets the school-participant item's
            // ProcessParents handler.
            BindParticipants(entity, entity.Item, (item, p) =>
            { p.OnProcessParents += item.ProcessParents; });
        }

        protected override void AfterLink(HashSet<ImportEntity<SchoolParticipantDto>> items, bool replace)
        {
            if (replace) Source.SchoolParticipants = items.ToList();
        }
        public override void FillExists()
        {
            // For the Fis2File sender, no stored records are looked up at all.
            if (WizardSettings.Sender == ImportSenderType.Fis2File) return;
            var participantsIds = new HashSet<Guid>();
            var schoolsIds = new HashSet<Guid>();
            var linkedIds = new HashSet<Guid>();
            // Participants already referenced by a linked school-participant are left out of both
            // id sets built from Source.Participants below.
            linkedIds.UnionWith(Source.SchoolParticipants.Where(c => c.Linked).Select(c => c.Item.Participant));

            participantsIds.UnionWith(Source.Participants
                .Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                .Select(c => c.DtoId));

            participantsIds.UnionWith(Source.SchoolParticipants
                .Where(c => !c.Forced && !c.Linked)
                .Select(c => c.Item.Participant));

            schoolsIds.UnionWith(Source.Participants
                .Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                .Select(c => c.Item.SchoolRegistration));

            schoolsIds.UnionWith(Source.SchoolParticipants
                .Where(c => !c.Forced && !c.Linked)
                .Select(c => c.Item.School));

            // Above 800 participant ids, stored records are first fetched by school and filtered
            // to the wanted participants; at 800 or fewer this step is skipped.
            if (participantsIds.Count > 800)
                ExistsItems.UnionWith(RbdSchoolParticipant
                    .FindAllBySchools(schoolsIds
                        .ToArray())
                    .Where(c => participantsIds.Contains(c.Participant)));

            var foundIds = new HashSet<Guid>();
            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));
            // Ids not covered by ExistsItems are fetched per participant: 1000 ids with 900 found
            // by school leaves 100 here.
            var exceptsIds = participantsIds.Where(c => !foundIds.Contains(c));
            ExistsItems.UnionWith(RbdSchoolParticipant.FindAllByParticipants(exceptsIds));
            //Вставляем данные в фонд по существующим записям
            InsertExistentsInSource(ExistsItems.Keys);
        }
    }
}
