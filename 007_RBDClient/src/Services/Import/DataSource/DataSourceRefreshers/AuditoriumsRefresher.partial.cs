/*
 * Cascades status flags from auditoriums to the rows that reference them by AuditoriumSurrogateKey
 * in the import data source. Those rows are places, auditorium subjects, station exam auditoriums,
 * station workers and both kinds of participant places. Each pass first gathers the keys of
 * auditoriums in one state into a HashSet. It then walks each dependent collection, skips rows
 * already in that state, and hands the rest to a RefreshActions marker, using the auditorium DTO's
 * description as the cascade name. ProcessDeletedBlockedHidden runs the deletion cascade, then the
 * optional permanent and correction passes, then the broken and hidden cascades. All work is done
 * on the shared this.DataSource, and the source argument of the two public passes is only passed
 * back.
 */
using System.Collections.Generic;
using System.Linq;

using TORNETOR.Client.Dto;

using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
	/// <summary>
	/// DataSource, WizardSettings, MessageManager and RefreshActions are used here without being
	/// declared here, and the class keeps no fields of its own.
	/// </summary>
	public class AuditoriumsRefresher : DataSourceRefresherBase
	{
		#region пометка к перманентному удалению

		/// <summary>
		/// Marks each dependent row in the six collections whose auditorium is flagged
		/// IsDeletedPermanently. It reads this.DataSource and returns source as it was passed. Rows
		/// already permanently deleted are skipped, so a second run marks nothing new.
		/// </summary>
		public ImportDataSource ProcessDeletedPermanently(ImportDataSource source)
		{
			// The keys go into a set, so each dependent row needs only a hash lookup instead of a
			// scan of Auditoriums, and duplicate keys collapse. If no auditorium is flagged, the
			// set is empty and every loop below marks nothing.
			var permanentlyDeletedIds = new HashSet<AuditoriumSurrogateKey>();
			permanentlyDeletedIds.UnionWith(
				from c in this.DataSource.Auditoriums
				where c.IsDeletedPermanently
				select c.Item.AuditoriumSurrogateKey);

			// The description of the auditorium DTO type is recorded on each marked dependent row
			// as the entity that caused the cascade.
			var cascadeEntityName = typeof(AuditoriumsDto).GetDescription();

			foreach (var it in from c in this.DataSource.Places
							   where !c.IsDeletedPermanently
							   && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedPermanently
							   && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedPermanently
								 && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}

			// Station workers can have no auditorium, so a null key is filtered out before the
			// lookup. The other collections are queried without that check.
			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsDeletedPermanently
								 && c.Item.AuditoriumSurrogateKey != null
								 && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedPermanently
							   && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}
			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedPermanently
								 && permanentlyDeletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkPermanentlyDeleted(it, cascadeEntityName);
			}

			return source;
		}
		
		#endregion пометка к перманентному удалению
		
		#region пометка к удалению при корректировке аудиторий

		/// <summary>
		/// Runs the same cascade as ProcessDeletedPermanently, but for auditoriums deleted by
		/// correction. Rows already IsDeletedCorrection are skipped, and each matching row gets
		/// Deletion set to ByCorrection before MarkCorrectionDeleted runs.
		/// </summary>
		public ImportDataSource ProcessDeletedCorrection(ImportDataSource source)
		{
			var ids = new HashSet<AuditoriumSurrogateKey>();
			ids.UnionWith(
				from c in this.DataSource.Auditoriums
				where c.IsDeletedCorrection
				select c.Item.AuditoriumSurrogateKey);

			var cascadeEntityName = typeof(AuditoriumsDto).GetDescription();

			foreach (var it in from c in this.DataSource.Places
							   where !c.IsDeletedCorrection
							   && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				// Deletion is set before the marker is called, and every loop in this method
				// follows that order.
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedCorrection
							   && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedCorrection
								 && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsDeletedCorrection
								 && c.Item.AuditoriumSurrogateKey != null
								 && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedCorrection
								 && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedCorrection
								 && ids.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.Deletion = DeletionType.ByCorrection;
				RefreshActions.MarkCorrectionDeleted(it, cascadeEntityName);
			}

			return source;
		}

		#endregion пометка к удалению при корректировке аудиторий
		
		#region пометка к дальнобойному

		/// <summary>
		/// Works in four steps. It spreads IsBroken from auditoriums that are MarkedToBroken down
		/// to their rows, unlinks station workers from auditoriums that won't be imported, and
		/// blocks deletion of places under excluded auditoriums. Last, it downgrades AddStation
		/// deletes whose station is not itself AddStation.
		/// </summary>
		public override void PrepareToImport()
		{
			foreach (var c in from c in this.DataSource.Auditoriums
							  where c.MarkedToBroken
							  select c)
			{
				c.IsBroken = true;

				// Places are matched by auditorium key, but participants are matched by place
				// object through PlaceDto.Equals. A participant is therefore marked broken only
				// through a place of the auditorium, never by auditorium key in this step.
				foreach (var x in from x in this.DataSource.Places
								  where x.Item.AuditoriumSurrogateKey.Equals(c.Item.AuditoriumSurrogateKey)
								  select x)
				{
					x.IsBroken = true;

					foreach (var it in from p in this.DataSource.ParticipantsExamPlacesOnStation
									  where p.Item.PlaceDto.Equals(x.Item)
									  select p)
					{
						it.IsBroken = true;
					}

					foreach (var it in from p in this.DataSource.ParticipantsVerbalExamPlacesOnStation
									  where p.Item.PlaceDto.Equals(x.Item)
									  select p)
					{
						it.IsBroken = true;
					}
				}

				// Station exam auditoriums are matched by key directly. AuditoriumsSubjects and
				// StationWorkerOnExam are left untouched in this step.
				foreach (var it in from x in this.DataSource.StationExamAuditory
								  where x.Item.AuditoriumSurrogateKey.Equals(c.Item.AuditoriumSurrogateKey)
								  select x)
				{
					it.IsBroken = true;
				}
			}

			#region специализированное 27.04.2016

			// Holds the keys of auditoriums that are deleted, or new but not ready to import. For
			// example, an auditorium with IsNew true and ReadyToImport false lands here even
			// though it is not deleted.
			var unprocessedIds = new HashSet<AuditoriumSurrogateKey>();
			unprocessedIds.UnionWith((from c in this.DataSource.Auditoriums
									 where c.IsDeleted
									 select c.Item.AuditoriumSurrogateKey));
			unprocessedIds.UnionWith((from c in this.DataSource.Auditoriums
									 where c.IsNew && !c.ReadyToImport
									 select c.Item.AuditoriumSurrogateKey));

			// A station worker pointing at such an auditorium loses its DTO, its exam-auditory DTO
			// and its key together, so no partial link is left and IsChanged records the edit.
			// With the key now null, the row is also dropped by the later cascades that filter on
			// a non-null key.
			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where c.Item.AuditoriumSurrogateKey != null && unprocessedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.IsChanged = true;
				it.Item.AuditoriumDto = null;
				it.Item.StationExamAuditoryDto = null;
				it.Item.AuditoriumSurrogateKey = null;

				it.AddInfo("Удалена связка с неимпортируемой аудиторией");
			}
			#endregion специализированное 27.04.2016

			// Holds every auditorium that is not ready to import, whatever its other flags. It
			// overlaps unprocessedIds but also takes existing, non-deleted auditoriums.
			var excludedIds = new HashSet<AuditoriumSurrogateKey>();
			excludedIds.UnionWith(from c in this.DataSource.Auditoriums
								  where !c.ReadyToImport
								  select c.Item.AuditoriumSurrogateKey);

			// A place that is deleted and would itself be imported is blocked when its auditorium
			// is excluded. For example, the place at row 3, column 5 of an excluded auditorium
			// gives a warning reading 3x5 and is marked excluded from import.
			foreach (var place in from c in this.DataSource.Places
								  where c.IsDeleted && c.ReadyToImport && excludedIds.Contains(c.Item.AuditoriumSurrogateKey)
								  select c)
			{
				MessageManager.SendWarningMessage(string.Format("Заблокировано к удалению место {0}x{1} из-за исключенной аудитории {2}", place.Item.Row, place.Item.Col, place.Item.AuditoriumName));
				RefreshActions.MarkExcludedFromImport(place, "Заблокировано к удалению из-за исключенной аудитории");
			}

			// An auditorium keeps DeleteType AddStation only while its station's DeleteType is
			// AddStation too; otherwise it becomes ByCorrection. This requires StationDto to be
			// set on every AddStation auditorium, since it is read without a check.
			foreach (var c in from c in this.DataSource.Auditoriums
							  where c.Item.DeleteType == DeleteType.AddStation
								&& c.Item.StationDto.DeleteType != DeleteType.AddStation
							  select c)
			{
				c.Item.DeleteType = DeleteType.ByCorrection;
			}
		}
		#endregion пометка к дальнобойному

		#region пометка к скрытию/удалению

		/// <summary>
		/// The three key sets are taken first, so the permanent and correction passes later in this
		/// method cannot change which keys the broken and hidden cascades use. Those cascades run
		/// after the passes, so rows marked permanently deleted there are skipped by their
		/// !IsDeletedPermanently filters.
		/// </summary>
		public override void ProcessDeletedBlockedHidden()
		{
			// Takes deleted auditoriums but leaves out hidden ones, which get the hidden cascade
			// instead, and those deleted by correction, which ProcessDeletedCorrection covers when
			// it is enabled.
			var deletedIds = new HashSet<AuditoriumSurrogateKey>();
			deletedIds.UnionWith(
				from c in this.DataSource.Auditoriums
				where c.IsDeleted && !c.IsHidden && !c.IsDeletedCorrection
				select c.Item.AuditoriumSurrogateKey);

			// Takes only new auditoriums that are broken, so an existing broken auditorium does
			// not cascade here.
			var brokenIds = new HashSet<AuditoriumSurrogateKey>();
			brokenIds.UnionWith(
				from c in this.DataSource.Auditoriums
				where c.IsNew && c.IsBroken
				select c.Item.AuditoriumSurrogateKey);

			var hiddenIds = new HashSet<AuditoriumSurrogateKey>();
			hiddenIds.UnionWith(
				from c in this.DataSource.Auditoriums
				where c.IsHidden
				select c.Item.AuditoriumSurrogateKey);

			var cascadeEntityName = typeof(AuditoriumsDto).GetDescription();

			// Удаленные аудитории
			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedPermanently
								  && !c.IsLocked
								  && !c.IsDeletedByAuditorium
								  && deletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				// Locked rows and rows already deleted by auditorium are left alone. Places are
				// not part of this deletion cascade: only subjects, station exam auditoriums and
				// the two participant collections are marked, each with ByCorrection.
				RefreshActions.MarkDeletedByParent(it, cascadeEntityName, DeletionType.ByCorrection);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedPermanently	
									 && !c.IsLocked						
									 && !c.IsDeletedByAuditorium	
								  && deletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkDeletedByParent(it, cascadeEntityName, DeletionType.ByCorrection);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedPermanently
								  && !c.IsLocked
								  && !c.IsDeletedByAuditorium	
								  && deletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkDeletedByParent(it, cascadeEntityName, DeletionType.ByCorrection);
			}

			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedPermanently
								  && !c.IsLocked
								  && !c.IsDeletedByAuditorium	
								  && deletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkDeletedByParent(it, cascadeEntityName, DeletionType.ByCorrection);
			}

			
			// Station workers are not marked deleted here. Their auditorium link is cut instead,
			// the same way PrepareToImport does it, so the worker stays with no auditorium.
			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsLocked
								 && !c.IsDeleted
								 && c.Item.AuditoriumSurrogateKey != null
								 && deletedIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				it.IsChanged = true;
				it.Item.AuditoriumDto = null;
				it.Item.StationExamAuditoryDto = null; // Varification s3161 17.12.2014
				it.Item.AuditoriumSurrogateKey = null;

				it.AddInfo("Удалена связка с удаленной аудиторией");
			}

			// The permanent pass runs only when the wizard setting allows it. Assigning its result
			// back leaves DataSource the same object.
			if (WizardSettings.AllowPermanentDeletion)
				this.DataSource = this.ProcessDeletedPermanently(this.DataSource);

			// 08.06.2015 пометка к удалению при корректировке аудиторий, т.к. если передутся аудитории с пометкой на корректировки, 
			// то сработает каскадное удаление и свяжутся таблицы от неизвестных аудиторий к известным, что не нужно.
			if (WizardSettings.AllowAuditoriumsCorrection)
				this.DataSource = this.ProcessDeletedCorrection(this.DataSource);

			// In the broken cascade, a place that is already broken, deleted by parent or
			// permanently deleted is skipped. A place marked broken in PrepareToImport is
			// therefore not marked again.
			foreach (var it in from c in this.DataSource.Places
							   where !c.IsDeletedPermanently
								  && !c.IsDeletedByParent
								  && !c.IsBroken
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedPermanently
								  && !c.IsDeletedByParent
								  && !c.IsBroken
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedPermanently
								  && !c.IsBroken
								  && !c.IsDeletedByParent
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}


			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsDeletedPermanently
								  && !c.IsDeletedByParent
								  && !c.IsBroken
								  && c.Item.AuditoriumSurrogateKey != null
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedPermanently
								  && !c.IsDeletedByParent
								  && !c.IsBroken
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}
			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedPermanently
								  && !c.IsDeletedByParent
								  && !c.IsBroken
								  && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			#region Скрытые элементы

			// Скрытые аудитории Входят в импорт и на сервер должны быть отправлены

			foreach (var it in from c in this.DataSource.Places
							   where !c.IsDeletedPermanently
								    && !c.IsHidden
								 && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				// The hidden cascade matches any hidden auditorium, new or not, and skips only
				// rows that are permanently deleted or already hidden. Locked rows are still
				// marked.
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedPermanently
								&& !c.IsHidden
							   && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedPermanently
								&& !c.IsHidden
							   && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsDeletedPermanently
								&& !c.IsHidden
							   && c.Item.AuditoriumSurrogateKey != null
							   && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedPermanently
								&& !c.IsHidden
							   && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}
			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedPermanently
								&& !c.IsHidden
							   && hiddenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkHidden(it, cascadeEntityName);
			}

			#endregion Скрытые элементы

			// For each new auditorium locked in the interface, this calls ProcessParentsForced
			// with MustBeLoaded. Its filter keeps only rows that are new and not yet IsMustBeLoad.
			foreach (var c in from c in this.DataSource.Auditoriums
							   where c.IsNew && c.IsLockedInInterface
							  select c)
			{
				c.ProcessParentsForced(ExclusionType.MustBeLoaded, "Обязательно к импорту из-за обязательно загружаемой новой аудитории", true, cc =>  cc.IsNew && !cc.IsMustBeLoad, true);

			}
		}

		#endregion пометка к скрытию/удалению


		#region удалить подчиненные при жб/пэ


		/// <summary>
		/// Repeats the broken cascade of ProcessDeletedBlockedHidden over the same six collections,
		/// but for keys the caller supplies. The cascade name gets a suffix, so marks made here
		/// carry a different label. An empty set marks nothing, and a null set throws at the first
		/// Contains once any row passes the earlier filters.
		/// </summary>
		public void ProcessDeletedByStaffAuditorium(HashSet<AuditoriumSurrogateKey> brokenIds)
		{
			// Пометка к дальнобойному

			var cascadeEntityName = typeof(AuditoriumsDto).GetDescription() + "штаб ППЭ";
			foreach (var it in from c in this.DataSource.Places
							   where !c.IsDeletedPermanently
							   && !c.IsDeletedByParent
							   && !c.IsBroken
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.AuditoriumsSubjects
							   where !c.IsDeletedPermanently
							   && !c.IsDeletedByParent
							   && !c.IsBroken
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.StationExamAuditory
							   where !c.IsDeletedPermanently
							   && !c.IsBroken
							   && !c.IsDeletedByParent
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}


			// Uses the same null-key filter as the other station worker loops, so workers with no
			// auditorium are never marked.
			foreach (var it in from c in this.DataSource.StationWorkerOnExam
							   where !c.IsDeletedPermanently
							   && !c.IsDeletedByParent
							   && !c.IsBroken
							   && c.Item.AuditoriumSurrogateKey != null
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}

			foreach (var it in from c in this.DataSource.ParticipantsExamPlacesOnStation
							   where !c.IsDeletedPermanently
							   && !c.IsDeletedByParent
							   && !c.IsBroken
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}
			foreach (var it in from c in this.DataSource.ParticipantsVerbalExamPlacesOnStation
							   where !c.IsDeletedPermanently
							   && !c.IsDeletedByParent
							   && !c.IsBroken
							   && brokenIds.Contains(c.Item.AuditoriumSurrogateKey)
							   select c)
			{
				RefreshActions.MarkBroken(it, cascadeEntityName);
			}
		}

		#endregion удалить подчиненные при жб/пэ
	}
}
