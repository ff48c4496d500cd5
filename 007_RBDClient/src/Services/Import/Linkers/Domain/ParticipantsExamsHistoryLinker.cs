/*
 * Loads the existing exam history of the participants an import touches and links the imported
 * history records to it. The constructor passes the source's history list to LinkerFill. Each item
 * is matched to a database item and bound to its participant, and afterwards the source list is
 * replaced by the linked items. FillExists picks candidate participants and fetches their history,
 * by school first when there are many.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
	using System;
	using System.Linq;
	using System.Collections.Generic;

	using RBD.Client.Domain;
	using RBD.Client.Extensions;
	using RBD.Client.Services.Import.DataSource;
	using RBD.Client.Services.Import.Linkers.Base;
	using RBD.Client.Services.Import.Common.Entities.ImportEntities;

	using RBD.Common.Enums;

	using TORNETOR.Client.Dto;

	public class ParticipantsExamsHistoryLinker : LinkerBase<ImportEntity<ParticipantsExamsHistoryDto>, ParticipantsExamsHistoryDto, Guid>
	{
		public ParticipantsExamsHistoryLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
		{
			LinkerFill(source.ParticipantsExamsHistory);
		}

		protected override void BeforeLink(HashSet<ImportEntity<ParticipantsExamsHistoryDto>> items, bool replace)
		{
			// Only a non-replacing pass drops the cached participant and exam lookups.
			if (!replace)
			{
				_participants_dict = null;
				_pe_dict = null;
			}
		}

		protected override void LinkItem(ImportEntity<ParticipantsExamsHistoryDto> entity)
		{
			TryToAttachDbItem(ref entity);

			// Subscribes the item's ProcessParents to its participant's OnProcessParents event, so
			// raising that event on the participant runs the item's handler.
			BindParticipants(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
		}

		protected override void AfterLink(HashSet<ImportEntity<ParticipantsExamsHistoryDto>> items, bool replace)
		{
			Source.ParticipantsExamsHistory = Items.ToList();
		}

		public override void FillExists()
		{
			// Imports whose sender is Application load no existing history.
			if (WizardSettings.Sender == ImportSenderType.Application) return;

			HashSet<Guid> participantsIds = new HashSet<Guid>();
			HashSet<Guid> linkedParticipentsIds = new HashSet<Guid>();
			
			// Participants already linked through exams or history are left out of the candidate
			// sets below.
			linkedParticipentsIds.UnionWith(Source.ParticipantsExams.Where(c => c.Linked).Select(c => c.Item.Participant));
			linkedParticipentsIds.UnionWith(Source.ParticipantsExamsHistory.Where(c => c.Linked).Select(c => c.Item.Participant));

			participantsIds.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedParticipentsIds.Contains(c.DtoId)).Select(c => c.DtoId));
			participantsIds.UnionWith(Source.ParticipantsExams.Where(c => !c.Forced && !linkedParticipentsIds.Contains(c.Item.Participant)).Select(c => c.Item.Participant));
			participantsIds.UnionWith(Source.ParticipantsExamsHistory.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));

			HashSet<Guid> schools = new HashSet<Guid>();
			schools.UnionWith(Source.Participants.Where(c => !c.Forced && !linkedParticipentsIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));

			// With more than 800 candidates, one query by school, filtered to the candidates, is
			// used first. For 1000 ids the school query runs; for 500 it does not.
			if(participantsIds.Count > 800)
			ExistsItems.UnionWith(RbdParticipantsExamsHistory.FindDtoAllBySchools(schools).Where(c => participantsIds.Contains(c.Participant)));

			HashSet<Guid> foundIds = new HashSet<Guid>();
			foundIds.UnionWith(ExistsItems.Keys.Select(c => c.Participant));

			// This is deferred, so it is evaluated after the school query and only ids still
			// without found history are queried by participant.
			var valuableParticipantsIds = participantsIds.Where(c => !foundIds.Contains(c));

			ExistsItems.UnionWith(RbdParticipantsExamsHistory.FindDtoAllByParticipants(valuableParticipantsIds));

			InsertExistentsInSource(ExistsItems,
				Source.Sender.ExportSettings.ExportParticipants && !Key.IsValnoren);
		}
	}
}
