/*
 * Links imported participant profiling-subject records to existing database records and preloads
 * the database records still unmatched. The constructor fills the linker from the source's
 * collection. LinkItem first tries to attach a database item, then binds the record to its
 * participant. AfterLink writes the linked set back to the source. FillExists collects the
 * not-yet-linked participant and school ids, loads existing records by school or by participant,
 * and inserts them into the source.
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
    public class ParticipantsProfilingSubjectsLinker : LinkerBase<ImportEntity<ParticipantsProfilingSubjectDto>,
        ParticipantsProfilingSubjectDto, Guid>
    {
        public ParticipantsProfilingSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsProfilingSubjects);
        }

        protected override void LinkItem(ImportEntity<ParticipantsProfilingSubjectDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // The callback subscribes the record's ProcessParents handler to the bound
            // participant's OnProcessParents event.
            BindParticipants(entity, entity.Item,
                (item, p) => { p.OnProcessParents += item.ProcessParents; });
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantsProfilingSubjectDto>> items, bool replace)
        {
            // Replaces the source collection with a fresh list of Items, so later stages see the
            // linked set.
            Source.ParticipantsProfilingSubjects = Items.ToList();
        }

        public override void FillExists()
        {
            // Epd imports skip loading existing records entirely.
            if (WizardSettings.Sender == ImportSenderType.Epd) return;

            //Загрузка по списку участников 

            var participantsIds = new HashSet<Guid>();
            var linkedIds = new HashSet<Guid>();
            var schools = new HashSet<Guid>();

            //выбираем все уже слинкованные(найденные) participants
            linkedIds.UnionWith(Source.ParticipantsProfilingSubjects
                .Where(c => c.Linked).Select(c => c.Item.Participant));

            //Все участники что еще не линковались
            participantsIds.UnionWith(Source.Participants
                .Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                .Select(c => c.DtoId)); 

            // Also covers participants referenced only by unlinked, non-forced subject records,
            // even if absent from Participants.
            participantsIds.UnionWith(Source.ParticipantsProfilingSubjects.Where(c => !c.Forced && !c.Linked)
                .Select(c => c.Item.Participant)); 

            //Все школы что еще не линковались
            schools.UnionWith(Source.Participants
                    .Where(c => !c.Forced && !linkedIds.Contains(c.DtoId))
                    .Select(c=>c.Item.SchoolRegistration)); 

            //Если участников реально много - грузим всех из соответствующей школы.
            if (participantsIds.Count > 800)
            {
                // Above 800 participants, one bulk query per school set is made, then filtered by
                // DtoID to the wanted participants.
                ExistsItems.UnionWith(
                    RbdParticipantsProfilingSubject.FindAllBySchools(schools.ToArray())
                        .Where(c => participantsIds.Contains(c.DtoID)));
            }

            var foundIds = new HashSet<Guid>();
            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));

            // Evaluated lazily when the next query enumerates it, so only participants without a
            // found record are requested.
            IEnumerable<Guid> resultIds = participantsIds.Where(c => !foundIds.Contains(c));

            ExistsItems.UnionWith(RbdParticipantsProfilingSubject.FindDtoAllByParticipants(resultIds));

            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportParticipants);
        }
    }
}
