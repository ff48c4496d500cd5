/*
 * Links imported participant–exam records to their database counterparts and pulls related
 * existing records into the import source. The constructor loads the linker with the source's
 * participant exams, and the overridden hooks adjust each entity, bind it to its participants and,
 * on replace, write the linked set back to the source. FillExists collects participant ids in two
 * passes, queries RbdParticipantsExams for their exam links and adds the results through
 * InsertExistentsInSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Linkers.Base;

namespace RBD.Client.Services.Import.Linkers.Domain
{

    /// <summary>
    /// Линкер для "Экзаменов участников".
    /// </summary>
    public class ParticipantsExamsLinker : LinkerBase<ImportEntity<ParticipantsExamsDto>, ParticipantsExamsDto, Guid>
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public ParticipantsExamsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsExams);
        }

        protected override void BeforeLink(HashSet<ImportEntity<ParticipantsExamsDto>> items, bool replace)
        {
            if (!replace)
            {
               // Without replace, the cached participant dictionary is cleared so it is not
               // reused.
               _participants_dict = null;
            }
        }

        protected override void Corrections(ImportEntity<ParticipantsExamsDto> entity)
        {
            base.Corrections(entity);
            // When a database match is attached, the stored pass status flag overrides the
            // imported one, so an import cannot change it.
            if (entity.DbItem != null)
            {
                entity.Item.ExamPassStatusFlag = entity.DbItem.ExamPassStatusFlag;
            }
        }

        protected override void LinkItem(ImportEntity<ParticipantsExamsDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // Each bound participant's OnProcessParents event gets the item's ProcessParents
            // handler.
            BindParticipants(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantsExamsDto>> items, bool replace)
        {
            // On replace, the source list becomes exactly the linked set, dropping anything not in
            // it.
            if (replace) Source.ParticipantsExams = items.ToList();
        }

        /// <summary>
        /// Нахождение существующих сущностей соотношения участник – экзамены в РБД
        /// </summary>
        public override void FillExists()
        {
            HashSet<Guid> allSchoolIds;
            IEnumerable<Guid> notFoundParticipantIds;
            // Если формат не ФИС
            if (WizardSettings.Sender != ImportSenderType.Fis)
            {
                // Определяем участников, для которых нужно искать уже существующие связки
                var participantsIds = new HashSet<Guid>();
                allSchoolIds = new HashSet<Guid>();
                // Participants whose exam links are already linked are left out of the lookup
                // below.
                var linkedIds = new HashSet<Guid>(
                    Source.ParticipantsExams.Where(c => c.Linked).Select(c => c.Item.Participant));
                // Two id sources are merged: non-forced participants without linked exam links,
                // and participants of non-forced unlinked exam links.
                participantsIds.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));
                participantsIds.UnionWith(
                    Source.ParticipantsExams.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant)
                        );
                allSchoolIds.UnionWith(
                    Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));

                // For more than 800 participants (801 or more), records are fetched by school and
                // filtered in memory to the wanted participants instead of querying per
                // participant.
                if (participantsIds.Count > 800)
                    ExistsItems.UnionWith(
                        RbdParticipantsExams.FindAllBySchools(allSchoolIds.ToArray()).Where(
                            c => participantsIds.Contains(c.Participant)));

                var foundIds = new HashSet<Guid>();
                foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));
                // Only participants with no record already in ExistsItems are queried one by one,
                // so after a school query just the leftovers are fetched.
                notFoundParticipantIds = participantsIds.Where(c => !foundIds.Contains(c));
                ExistsItems.UnionWith(RbdParticipantsExams.FindDtoAllByParticipants(notFoundParticipantIds));

                InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportParticipants);
            }
            // Поиск существующих сущностей соотношения участник – экзамены в РБД

            var otherParticipants = new HashSet<Guid>();
            // Forced participants are collected whatever the sender type, including Fis.
            otherParticipants.UnionWith(Source.Participants.Where(c => c.Forced).Select(c => c.DtoId));
            // With planning import allowed, participants referenced by station and school
            // placements and exam assignments are included too.
            if (WizardSettings.AllowImportPlanning)
            {
                otherParticipants.UnionWith(Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.Participant));
                otherParticipants.UnionWith(Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.Participant));
                otherParticipants.UnionWith(Source.ParticipantsExamsOnStation.Select(c => c.Item.Participant));
                otherParticipants.UnionWith(Source.ParticipantsExamsOnSchool.Select(c => c.Item.Participant));
            }

            var itemsParticipants = new HashSet<Guid>();
            itemsParticipants.UnionWith(Items.Select(c => c.Item.Participant));

            // Participants already covered by this linker's own items are skipped.
            otherParticipants.ExceptWith(itemsParticipants);
            // The database lookup runs only when at least one participant remains.
            if (otherParticipants.Count > 0)
            {
                var forceItems = new HashSet<ParticipantsExamsDto>();
                forceItems.UnionWith(RbdParticipantsExams.FindDtoAllByParticipants(otherParticipants));
                InsertExistentsInSource(forceItems, false, true);
            }
        }
    }
}
