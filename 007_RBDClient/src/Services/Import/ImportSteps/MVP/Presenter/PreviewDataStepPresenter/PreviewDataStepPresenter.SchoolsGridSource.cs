/*
 * Builds the school grid source for the data preview step. GetOYSource first refreshes the
 * planning trees of duplicate schools that are not the main entity of their group, then takes the
 * collection from GetSeparatedOYCollection and groups it by school or by government.
 * GetSeparatedOYCollection passes the ready-filtered schools through a fixed series of view
 * filters, threading one set of processed ids through every call. Under force it can return null,
 * and GetOYSource then returns null too instead of a grid source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
	/// <summary>
	/// Сервис презентера шага предпросмотра данных грида
	/// </summary>
	public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
	{
		#region Сепарация ОУ

		/// <summary>
		/// Разделить коллекцию ОУ по фильтрам
		/// </summary>
		/// <returns>Коллекция ОУ</returns>
		private IEnumerable<ImportSchoolEntity> GetSeparatedOYCollection(bool force, bool firstcall)
		{
			// Starts from the schools flagged IsReadyFiltered and copies them into a list, because
			// each SeparateCollection call takes it by ref.
			List<ImportSchoolEntity> cln = DataSourceManager.DataSource.Schools.Where(c => c.IsReadyFiltered).ToList();
			RefreshOyTemplate();
			// The set returned by each SeparateCollection call is passed into the next one, so the
			// filters run in this order: new, obsolete, deleted, changed, critical format, code
			// changed, then the three deleted-with-dependents filters.
			HashSet<Guid> processed = new HashSet<Guid>();
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYNew, c => c.IsNew, c => !c.IsNew, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYObsolete, c => c.IsObsolete, c => !c.IsObsolete, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYDeleted, c => c.IsDeleted, c => !c.IsDeleted, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYChanged, c => c.IsChanged, c => !c.IsChanged, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYCryticalFormat, c => c.IsCryticalFormat, c => !c.IsCryticalFormat, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.OYCodeChanged, c => c.IsCodeChanged, c => !c.IsCodeChanged, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.DeletedOYWithSbor, c => c.DeletedOYWithSbor, c => !c.DeletedOYWithSbor, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.DeletedOYWithParticipants, c => c.DeletedOYWithParticipants, c => !c.DeletedOYWithParticipants, DataSourceManager.DataSource.Schools, processed);
			processed = this.SeparateCollection<ImportSchoolEntity, SchoolsDto>(ref cln, View.DeletedOYWithPlanning, c => c.DeletedOYWithPlanning, c => !c.DeletedOYWithPlanning, DataSourceManager.DataSource.Schools, processed);

			#region Передобработка динамических фильтров - плавающая рассинхронизация, результатом которой стала необходимость ручного пересчета и определение вхождения в фильтр
			var excl = false;
			if (force)
			{
				// These are the ready-filtered schools in the data source that the separation
				// calls dropped from cln; their planning trees are refreshed with true.
				IEnumerable<ImportSchoolEntity> excludeddb = DataSourceManager.DataSource.Schools.Where(c=> c.IsReadyFiltered).Except(cln);
				foreach (var school in excludeddb)
				{
					excl = true;
					ObjectsTreeRefreshers.RefreshPlanningTree(school, true);
				}
				// Schools still in cln but marked IsExcluded get their planning trees refreshed
				// with false.
				foreach (var school in cln.Where(c => c.IsExcluded))
				{
					excl = true;
					ObjectsTreeRefreshers.RefreshPlanningTree(school, false);
				}
				// In a forced call that is not the first, null tells the caller there was nothing
				// to refresh, so the grid is not rebuilt.
				if (!excl && !firstcall)
					return null;
			}
			// Adds back ReadyToProcess, non-excluded schools that are either IsMustBeLoad or
			// IsLockedInInterface, whatever the filters did with them.
			IEnumerable<ImportSchoolEntity> readyAlreadyLocked = DataSourceManager.DataSource.Schools.Where(c => (c.ReadyToProcess && c.IsMustBeLoad && !c.IsExcluded) || c.ReadyToProcess && c.IsLockedInInterface && !c.IsExcluded);
			cln.AddRange(readyAlreadyLocked);
			#endregion

			// Only schools flagged ReadyToImport reach the grid.
			return cln.Where(c => c.ReadyToImport).ToList();
		}
		#endregion

		#region Методы работы с источником данных грида

		/// <summary>
		/// Возвращает источник данных грида
		/// </summary>
		/// <returns>Коллекция сущностей грида</returns>
		private IEnumerable<ImportEntityGridItem> GetOYSource(bool force, bool firstcall)
		{
			// Main entities of duplicate groups mark which groups still load; the other members of
			// such a group are excluded with their auto-planning tree before separation (as the
			// other tabs exclude their duplicates that are not the main entity).
			var schoolsTemp=DataSource.Schools.Where(c => c.IsDuplicate && c.IsMainEntity);
			// Group ids of the main entities of duplicate groups are held in a HashSet, so the
			// Contains check below is a hash lookup per school.
			var mainGroupIds = new HashSet<Guid>();
			mainGroupIds.UnionWith(schoolsTemp.Select(c=>c.GroupId));
            // Очищаем дерево автоматического планирования для незагруженных из-за совпадений ОУ
			var unloadedByDuplicate = DataSource.Schools.Where(c => c.IsDuplicate && !c.IsMainEntity && mainGroupIds.Contains(c.GroupId));
			foreach (var school in unloadedByDuplicate)
				ObjectsTreeRefreshers.RefreshPlanningTree(school,true);
			IEnumerable<ImportSchoolEntity> separated = GetSeparatedOYCollection(force, firstcall);
			// When the sender is a school, rows are built per school; for any other sender they
			// are built per government.
			return separated == null ? null : (WizardSettings.Sender == ImportSenderType.School ? OYGrouppedByOY(separated.ToList()) : OYGrouppedByGovernments(separated.ToList()));
		}

		/// <summary>
		/// Группировка ОУ по всем импортируемым
		/// </summary>
		/// <param name="filteredSchools">ОУ, отфильтрованные фильтром грида</param>
		/// <returns>Коллекция сущностей грида</returns>
		private IEnumerable<ImportEntityGridItem> OYGrouppedByOY(IEnumerable<ImportSchoolEntity> filteredSchools)
		{
			var lstSchools = DataSourceManager.DataSource.Schools.ToList();
			// The progress indicator is set up only above 500 items. With 501 schools it is sized
			// to 501, and with 500 it is skipped.
			if (lstSchools.Count > 500)
				MessageManager.SetUpProgress(lstSchools.Count);
			// Lets the view handle pending events before the grid rows are built.
			View.ProcessEvents();
			var result = new List<ImportEntityGridItem>();
			foreach (var school in lstSchools)
			{
				// Every school in the data source, not only the filtered ones, is passed to
				// InsertSchool. The flag is true for a new school that is not ready to import. The
				// predicate picks the filtered schools in the same duplicate group.
				InsertSchool(ref result, filteredSchools, school.DtoId, !school.ReadyToImport && school.IsNew, school.Item.SchoolCode.ToString(), school.Item.SchoolName,
				             c => c.GroupId == school.GroupId);
			}
			return result;
		}

		/// <summary>
		/// Группировка по госам
		/// </summary>
		/// <param name="filteredSchools">ОУ, отфильтрованные фильтром грида</param>
		/// <returns>Коллекция сущностей грида</returns>
		private IEnumerable<ImportEntityGridItem> OYGrouppedByGovernments(IEnumerable<ImportSchoolEntity> filteredSchools)
		{
			var lstGovernments = DataSourceManager.DataSource.Governments.ToList();
			if (lstGovernments.Count > 500)
				MessageManager.SetUpProgress(lstGovernments.Count);
			View.ProcessEvents();
			var result = new List<ImportEntityGridItem>();
			foreach (var government in lstGovernments)
			{
				// Each government is passed to InsertSchool with its code and name. The predicate
				// picks the filtered schools whose Item.Government equals that government's DtoId.
				InsertSchool(ref result, filteredSchools, government.DtoId, !government.ReadyToImport && government.IsNew, government.Item.GovernmentCode.ToString(), government.Item.GovernmentName,
							 c => c.Item.Government == government.DtoId);
			}
			return result;
		}
		#endregion
	}
}
