/*
 * Links imported participant-to-GIA-subject rows keyed by Guid. LinkItem attaches each row to its
 * database record and hooks it to its participants. FillExists gathers existing rows for
 * participants that are neither forced nor already linked, querying first by school for large sets
 * and then by participant. AfterLink stores Items back into the source.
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
    public class ParticipantsGiaSubjectsLinker : LinkerBase<ImportEntity<ParticipantsGiaSubjectDto>, ParticipantsGiaSubjectDto, Guid>
    {
        public ParticipantsGiaSubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : 
            base(source, group, fillExists)
        {
            LinkerFill(source.ParticipantsGiaSubjects);
        }

        protected override void LinkItem(ImportEntity<ParticipantsGiaSubjectDto> entity)
        {
            TryToAttachDbItem(ref entity);
            // Each bound participant gets this entity's ProcessParents handler on its
            // OnProcessParents event, so the participant's notifications reach the subject row.
            BindParticipants(entity, entity.Item, (item, p) => {p.OnProcessParents += item.ProcessParents; });
        }

        protected override void AfterLink(HashSet<ImportEntity<ParticipantsGiaSubjectDto>> items, bool replace)
        {
            Source.ParticipantsGiaSubjects = Items.ToList();
        }

        public override void FillExists()
        {
            // Nothing is loaded for client senders or for keys that are not GIA distribution.
            if (WizardSettings.Sender == ImportSenderType.Client) return;

            if (!Key.IsGiaDistrib()) return;

            var participantsIds = new HashSet<Guid>();
            var schoolIds = new HashSet<Guid>();

            var linkedIds = new HashSet<Guid>();
            // linkedIds holds participants that already have at least one linked subject row;
            // their stored rows are not reloaded.
            linkedIds.UnionWith(Source.ParticipantsGiaSubjects.Where(c=>c.Linked).Select(c=>c.Item.Participant));
            participantsIds.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));
            // Candidates are unforced participants outside linkedIds plus the participants of
            // unforced, unlinked subject rows; schoolIds comes from the former only.
            participantsIds.UnionWith(Source.ParticipantsGiaSubjects.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));
            schoolIds.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));

            // Only above 800 candidates are rows fetched by school and filtered to the candidate
            // set; for example, 900 candidates take this path, while 800 skip it.
            if (participantsIds.Count > 800)
                ExistsItems.UnionWith(RbdParticipantsGiaSubject.FindAllBySchools(schoolIds.ToArray()).Where(c => participantsIds.Contains(c.DtoID)));

            var foundIds = new HashSet<Guid>();
            foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));
            // Lazy sequence of candidates with no row found yet; at 800 or fewer this is every
            // candidate, since the school pass was skipped.
            var notFoundIds = participantsIds.Where(c => !foundIds.Contains(c));
            ExistsItems.UnionWith(RbdParticipantsGiaSubject.FindDtoAllByParticipants(notFoundIds));
            // The sender's ExportParticipants setting is passed along with the collected rows.
            InsertExistentsInSource(ExistsItems, Source.Sender.ExportSettings.ExportParticipants);
        }
    }
}
