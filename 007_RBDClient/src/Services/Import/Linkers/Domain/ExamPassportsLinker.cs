/*
 * Links imported exam passport records to their database copies and adds to the import the
 * passports already stored for the participants involved. The constructor loads the source's exam
 * passports. Each link pass runs BeforeLink, then LinkItem for every entity, then AfterLink.
 * LinkItem attaches the stored record and subscribes the passport to its participant exam and
 * participant, so their ProcessParents events reach it. FillExists gathers participant ids from
 * several source lists, queries stored passports in batches, and keeps only those whose exam is in
 * the set from GetExamsIds.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using TORNETOR.Client.Dto;
using RBD.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Linkers.Base;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Domain
{
	public class ExamPassportsLinker : LinkerBase<ImportEntity<ExamPassportDto>, ExamPassportDto, int>
	{
		public ExamPassportsLinker(
			ImportDataSource source,
			ImportGroup group,
			bool fillExists)
			: base(source, group, fillExists)
		{
			this.LinkerFill(source.ExamPassports);
		}

		protected override void BeforeLink(HashSet<ImportEntity<ExamPassportDto>> items, bool replace)
		{
			// With replace the two cached lookups are kept; otherwise both are set to null before
			// the pass.
			if(!replace)
			{
				this._participants_dict = null;
				this._pe_dict = null;
			}
		}

		protected override void Corrections(ImportEntity<ExamPassportDto> entity)
		{
			base.Corrections(entity);
			// Minus one marks "no stored property" and stays only when no database record was
			// attached.
			entity.Item.ParticipantsExamsPropertyId = -1;
			if(entity.DbItem != null)
			{
				entity.Item.ParticipantsExamsPropertyId = entity.DbItem.ParticipantsExamsPropertyId;
				// Keeps the later print date, with null read as DateTime.MinValue: if only the
				// database record has a date, that date wins; if both are null, the result stays
				// null.
				entity.Item.ExamPassLastPrintDate
					= (entity.Item.ExamPassLastPrintDate ?? DateTime.MinValue)
						  > (entity.DbItem.ExamPassLastPrintDate ?? DateTime.MinValue)
						  ? entity.Item.ExamPassLastPrintDate
						  : entity.DbItem.ExamPassLastPrintDate;
			}
		}

		protected override void LinkItem(ImportEntity<ExamPassportDto> entity)
		{
			// The entity is passed by ref, so the attach call may replace it; binding uses
			// whatever entity it leaves.
			this.TryToAttachDbItem(ref entity);
			this.BindParticipantsExams(entity, entity.Item, (item, pe) => pe.OnProcessParents += item.ProcessParents);
			this.BindParticipants(entity, entity.Item, (item, p) => p.OnProcessParents += item.ProcessParents);
		}

		protected override void AfterLink(HashSet<ImportEntity<ExamPassportDto>> items, bool replace)
		{
			// Only a replacing pass writes the linked set back, as a list, over the source's
			// passport list.
			if(replace) this.Source.ExamPassports = items.ToList();
		}

		public override void FillExists()
		{
			#region Ищем выпускные квалификации по участникам, привязаннного к ним

			// Participants whose passports are already linked; later queries skip them.
			var linkedIds = new HashSet<Guid>();

			linkedIds.UnionWith(this.Source.ExamPassports.Where(c => c.Linked).Select(c => c.Item.Participant));

			var linkedParticipantsExamDtoxIds = new HashSet<Guid>();
			var linkedParticipantSchoolRegistrationIds = new HashSet<Guid>();

			// Passports found for these participants are added with no exam-date filter, and the
			// set is then cleared for reuse.
			linkedParticipantsExamDtoxIds.UnionWith(this.Source.ParticipantsExams.Where(c => c.IsAnyDeleted && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.Participant));

			// все выпускные квалификации, связанные с этими участниками
			var examPassportsLinkedWithParticipant = RbdExamPassport.FindAllByParticipants(linkedParticipantsExamDtoxIds);
			this.ExistsItems.UnionWith(examPassportsLinkedWithParticipant);
			linkedParticipantsExamDtoxIds.Clear();


			// ids экзаменов только на тех датах, что выбрал пользователь в "Планирование проведения государственного выпускного экзамена"
			var examsOnDatesIds = this.GetExamsIds();

			linkedParticipantsExamDtoxIds.UnionWith(this.Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.DtoId));
			linkedParticipantsExamDtoxIds.UnionWith(this.Source.ParticipantsExams.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));
			linkedParticipantsExamDtoxIds.UnionWith(this.Source.ExamPassports.Where(c => !c.Forced && !c.Linked).Select(c => c.Item.Participant));
			linkedParticipantSchoolRegistrationIds.UnionWith(this.Source.Participants.Where(c => !c.Forced && !linkedIds.Contains(c.DtoId)).Select(c => c.Item.SchoolRegistration));
			const int batchSize = 800;
			// Above 800 participant ids, passports are first fetched by school registration,
			// filtered by exam, for example 1000 ids give one school query; otherwise the school
			// set is not used.
			if (linkedParticipantsExamDtoxIds.Count > batchSize)
			{
				this.ExistsItems.UnionWith(RbdExamPassport.FindAllIssuedBySchools(linkedParticipantSchoolRegistrationIds.ToArray()).Where(c => examsOnDatesIds.Contains(c.Exam)));
			}

			// Participants already covered by the school query are dropped, so the per-participant
			// query only handles the rest.
			var foundIds = new HashSet<Guid>(this.ExistsItems.Keys.Select(c => c.Participant));
			this.ExistsItems.UnionWith(RbdExamPassport.FindAllIssuedByParticipants(linkedParticipantsExamDtoxIds.Where(c => !foundIds.Contains(c))).Where(c => examsOnDatesIds.Contains(c.Exam)));

			#endregion

			this.InsertExistentsInSource(this.ExistsItems, false);

			// Принудительно добавляемые участники
			var forcedIds = new HashSet<Guid>();
			forcedIds.UnionWith(this.Source.Participants.Where(c => c.Forced).Select(c => c.DtoId));
			if(WizardSettings.AllowImportPlanning)
			{
				forcedIds.UnionWith(this.Source.ParticipantsExamPlacesOnStation.Select(c => c.Item.Participant));
				forcedIds.UnionWith(this.Source.ParticipantsExamsOnStation.Select(c => c.Item.Participant));
				forcedIds.UnionWith(this.Source.ParticipantsVerbalExamPlacesOnStation.Select(c => c.Item.Participant));
			}

			var participantIds = new HashSet<Guid>();
			participantIds.UnionWith(this.Items.Select(c => c.Item.Participant));
			// Participants that already have a passport among the linker's items need no lookup.
			forcedIds.ExceptWith(participantIds);

			if(forcedIds.Count > 0)
			{
				var insertingItems = new HashSet<ExamPassportDto>();
				insertingItems.UnionWith(RbdExamPassport.FindAllIssuedByParticipants(forcedIds).Where(c => examsOnDatesIds.Contains(c.Exam)));

				this.InsertExistentsInSource(insertingItems, false, true);
			}
		}

		private HashSet<int> GetExamsIds()
		{
			// For this sender the settings' set is returned as is, with no expansion across
			// planning dates.
			if(WizardSettings.Sender == ImportSenderType.Rosobrnadzor)
			{
				// в базе не будет экзаменов, добавленных из планирования, поэтому берем их из WizardSettings
				return WizardSettings.ImportPlanningExamsIds;
			}

			var examsIds = new HashSet<int>();
			examsIds.UnionWith(this.Source.Sender.ExportSettings.ExportedExamsIds);
			// Exclusion runs before the entity ids are added, so an excluded exam still returns if
			// a visible unlinked entity uses it.
			examsIds.ExceptWith(WizardSettings.ExcludedPlanningExamsIds);

			// Видимые в интерфейсе записи из сущностей
			examsIds.UnionWith(this.Source.ParticipantsExamsOnStation.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));
			examsIds.UnionWith(this.Source.ParticipantsExams.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));
			examsIds.UnionWith(this.Source.ExamPassports.Where(c => c.IsNotBrokenHidden && !c.Forced && !c.Linked).Select(c => c.Item.Exam));

			if(WizardSettings.Sender == ImportSenderType.Valnoren && Key.IsValnoren)
			{
				// Исключаем экзамены с кодом волны 3
				var computerExamsId = new HashSet<int>();
				computerExamsId.UnionWith(DatExams.FindAll().Where(c => c.WaveCode == 3).Select(c => c.ExamGlobalID));

				examsIds.ExceptWith(computerExamsId);
			}
			// The collected ids are widened by GetExamsIdsOnAllDatesFromPlanning before use.
			return this.GetExamsIdsOnAllDatesFromPlanning(examsIds);
		}
	}
}
