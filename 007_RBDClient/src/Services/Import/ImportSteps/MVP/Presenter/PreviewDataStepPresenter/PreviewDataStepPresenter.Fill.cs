/*
 * Fills the import wizard's preview step. Fill sets which content tabs are editable or visible
 * from the wizard settings, the key type and whether the data source is a correction import. It
 * then picks the import template, binds each entity grid through FillDataSources and shows one
 * warning listing the entity types with duplicates. FillDataSources goes through schools,
 * participants, stations, station workers, experts and planning in turn: it turns a tab on or off,
 * records the duplicate flags the view keeps and sets the grid source. Fill reads those flags back
 * afterwards, so FillDataSources must run before the duplicate check. ShowHideCorrection runs at
 * the end of both methods.
 */
using System;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using PerpetuumSoft.Reporting.Components;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Executors.Correctors;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.PreviewDataStep;
using RBD.Client.Services.Import.Templates;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    /// <summary>
    /// Представитель, отвечающий за предварительный просмотр данных
    /// </summary>
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        #region [ IStepPresenter implementation ]

        /// <summary>
        /// Заполнение представления
        /// </summary>
        /// <param name="restore">Признак необходимости восстановления предыдущего состояния формы (при переходе по кнопке на шаг назад)</param>
        public override void Fill(bool restore)
        {
            View.ProcessEvents();
            // A correction import disables every tab.
            var isCorrectionImport = DataSourceManager.DataSource.IsCorrectionImport();
            // An VALNOREN key keeps experts editable even when type selection is blocked. The other
            // content tabs need type selection to be unblocked.
            View.IsExpertsActive = (Key.IsValnoren || !WizardSettings.BlockTypeSelections) && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            // Schools, participants, stations and station workers share one rule. For example,
            // with BlockTypeSelections set, an VALNOREN key and a non-Planning sender, these four
            // tabs go inactive while experts and planning stay active.
            View.IsOYActive = !WizardSettings.BlockTypeSelections && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            View.IsParticipantsActive = !WizardSettings.BlockTypeSelections && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            View.IsStationsActive = !WizardSettings.BlockTypeSelections && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            View.IsStationWorkersActive = !WizardSettings.BlockTypeSelections && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            // Planning is editable for an VALNOREN key, or for a MOYO key when type selection is not
            // blocked. It is never editable when the sender is Planning itself.
            View.IsPlanningActive = (Key.IsValnoren || (Key.IsMoyo && !WizardSettings.BlockTypeSelections)) && WizardSettings.Sender != ImportSenderType.Planning && isCorrectionImport == false;
            // Exam place columns are shown when the settings ask for them or when the data already
            // holds any such records. Loaded records are not hidden just because the setting is
            // off, except during a correction import.
            View.IsPepsVisible = (WizardSettings.PepsIsVisible || DataSource.ParticipantsExamPlacesOnStation.Count > 0) && isCorrectionImport == false;
            View.IsPvepsVisible = (WizardSettings.PvepsIsVisible || DataSource.ParticipantsVerbalExamPlacesOnStation.Count > 0) && isCorrectionImport == false;
			// Guid.Empty stays as the id whenever the saved settings are not read below.
			Guid importTemplateId = Guid.Empty;
            // The saved template id is read only when type selection is open and the sender is not
            // Planning. Otherwise the template list is hidden.
            if (!WizardSettings.BlockTypeSelections && WizardSettings.Sender != ImportSenderType.Planning)
            {
                var wizardSettingsSetting = WizardSettings.LoadSettings();
				importTemplateId = wizardSettingsSetting.ImportTemplateId;
            }

            else
            {
                // По всем войстам не отображаем список шаблонов
                View.HideImportTemplates();
            }

            // A null lookup result falls back to a new template, so CurrentImportTemplate is never
            // null after this line.
            CurrentImportTemplate = RbdImportTemplates.GetById(importTemplateId) ?? new ImportTemplate();
            CurrentImportTemplate.ReloadBaseHashCode();
                
			// Заполнить список шаблонов
            BindImportTemplates(CurrentImportTemplate.Id);

            // Заполняем два источника - с учетом и без использования данных из разрешенного к импорту
            FillDataSources();

			// These flags are written only by FillDataSources, and only for tabs that had excluded
			// or locked records. A tab without such records keeps whatever flag value the view
			// already had.
			if (View.OyHasDuplicates || View.ParticipantsHasDuplicates || View.ExpertsHasDuplicates || View.StationsHasDuplicates || View.WorkersHasDuplicates) {
				// Вывести сообщение с предложением проверить дубликаты
				var sb = new StringBuilder("Внимание! В файлах импорта обнаружены дубли!\nВыбор дублирующихся объектов для импорта осуществляется из формы «Контроль дублей»\n\n" +
													"Найдены дубликаты:\n");

				// Bullets follow a fixed order: schools, participants, stations, workers, experts.
				// Duplicate participants and experts, for example, give exactly two bullet lines.
				if (View.OyHasDuplicates) sb.Append("* Школ\n");
				if (View.ParticipantsHasDuplicates) sb.Append("* Участников\n");
				if (View.StationsHasDuplicates) sb.Append("* ППЭ\n");
                if (View.WorkersHasDuplicates) sb.Append("* Работников ППЭ\n");
				if (View.ExpertsHasDuplicates) sb.Append("* Экспертов\n");

				// All duplicate types are reported in a single dialog, shown before the correction
				// panel is checked.
				XtraMessageBox.Show(sb.ToString(), "Внимание! В файлах импорта обнаружены дубли!");
			}

			//Проверка аудиторий на неготовность для коррекции
			ShowHideCorrection();

			
		}

		#endregion

		#region [ IStepPresenter implementation ]

		/// <summary>
		/// Reduces the auditoriums returned by GetAuditoriumsReadyToCorrection to one flag for the
		/// view. The panel is re-evaluated twice per Fill, once from FillDataSources and once from
		/// Fill.
		/// </summary>
		private void ShowHideCorrection()
		{
			// The result flag is true when any auditorium is returned and the key is VALNOREN. The
			// correction panel is hidden for other keys.
			var anyAuditoriumsNotReadyToCorrection = GetAuditoriumsReadyToCorrection().Any() && Key.IsValnoren;
			View.ShowHideAuditoriumsCorrection(anyAuditoriumsNotReadyToCorrection);


		}

		/// <summary>
		/// Заполнение источников данных
		/// </summary>
		private void FillDataSources()
		{
			// Заполнение фильтра
			FillFilter();
			// школы
			var oyHasExcluded = DataSourceManager.DataSource.Schools.Any(c => c.ReadyToExclude || c.IsLockedInInterface);
			// The tab is on only when any school is ready to exclude or locked in the interface.
			// With none, the grid source and OyHasDuplicates are left untouched.
			View.OnOffTab(oyHasExcluded, PreviewDataStep.PreviewDataStep.TabPages.OY);
			if (oyHasExcluded)
			{
			    // A school counts as a duplicate only when it is also not broken-hidden.
			    View.OyHasDuplicates = DataSourceManager.DataSource.Schools.Any(c=>c.IsNotBrokenHidden && c.IsDuplicate);
                var source = GetOYSource(true, true);
                // A null source leaves the grid as it was and skips event processing.
                if (source != null)
                {
                    View.SetOYSource(source);
                    View.ProcessEvents();
                }
			}
			// участники
			var participantsHaveExcluded =
				DataSourceManager.DataSource.Participants.Any(c => c.ReadyToExclude || c.IsLockedInInterface);
			// Same pattern as schools: tab state, duplicate flag, then grid source.
			View.OnOffTab(participantsHaveExcluded, PreviewDataStep.PreviewDataStep.TabPages.Participants);
			if (participantsHaveExcluded)
			{
                View.ParticipantsHasDuplicates = DataSourceManager.DataSource.Participants.Any(c => c.IsNotBrokenHidden && c.IsDuplicate);
                var source = GetParticipantsSource(true, true);
                if (source != null)
                {
                    View.SetParticipantSource(source);
                    View.ProcessEvents();
                }
			}
			// пункты
			var stationsHaveExcluded =
				DataSourceManager.DataSource.Stations.Any(c => c.ReadyToExclude || c.IsLockedInInterface);
			// Same pattern as schools, applied to stations.
			View.OnOffTab(stationsHaveExcluded, PreviewDataStep.PreviewDataStep.TabPages.Stations);
			if (stationsHaveExcluded)
			{
                View.StationsHasDuplicates = DataSourceManager.DataSource.Stations.Any(c => c.IsNotBrokenHidden && c.IsDuplicate);
                var source = GetStationsSource(true, true);
                if (source != null)
                {
                    View.SetStationSource(source);
                    View.ProcessEvents();
                }
			}
			// работники
			var workersHaveExcluded =
				DataSourceManager.DataSource.StationWorkers.Any(c => c.ReadyToExclude || c.IsLockedInInterface);
			// Same pattern as schools, applied to station workers.
			View.OnOffTab(workersHaveExcluded, PreviewDataStep.PreviewDataStep.TabPages.StationWorkers);
			if (workersHaveExcluded)
			{
                View.WorkersHasDuplicates = DataSourceManager.DataSource.StationWorkers.Any(c => c.IsNotBrokenHidden && c.IsDuplicate);
				var source = GetStationWorkersSource(true, true);
				if (source != null)
				{
					View.SetStationWorkersSource(source);
					View.ProcessEvents();
				}
			}
			// эксперты
			if (WizardSettings.ExpertsIsVisible)
			{
				// The experts tab is shown at all only when the settings allow it. Its on/off
				// state still depends on excluded or locked experts.
				View.ShowHideTab(true, PreviewDataStep.PreviewDataStep.TabPages.Experts);
				var expertsHaveExcluded =
					DataSourceManager.DataSource.Experts.Any(c => c.ReadyToExclude || c.IsLockedInInterface);
				View.OnOffTab(expertsHaveExcluded, PreviewDataStep.PreviewDataStep.TabPages.Experts);
				if (expertsHaveExcluded)
				{
                    View.ExpertsHasDuplicates = DataSourceManager.DataSource.Experts.Any(c => c.IsNotBrokenHidden && c.IsDuplicate);
					var source = GetExpertsSource(true, true);
					if (source != null)
					{
						View.SetExpertsSource(source);
						View.ProcessEvents();
					}
				}
			}
			else
			{
				// A hidden experts tab never updates ExpertsHasDuplicates during this fill.
				View.ShowHideTab(false, PreviewDataStep.PreviewDataStep.TabPages.Experts);
			}
			// Auditorium fact places are checked on every fill, whichever tabs were enabled above.
			StationsCorrector.CheckAuditoriumFactPlaces(DataSource);
			// план
			var haveExcluded = DataSource.HasPlanning;
			// The planning tab depends on HasPlanning rather than on excluded records, and it has
			// no duplicate flag.
			View.OnOffTab(haveExcluded, PreviewDataStep.PreviewDataStep.TabPages.Planning);
			if (haveExcluded)
			{
				var source = GetPlanningSource(true);
				if (source != null)
				{
					View.SetPlanningSource(source);
					// Exam counts and conflicts are refreshed only after a non-null planning
					// source is bound.
					UpdatePlanningExamsCount();
					UpdatePlanningConflicts();
					View.ProcessEvents();
				}
			}
			// Fill calls ShowHideCorrection again after the duplicate message, so the panel
			// reflects the final state.
			ShowHideCorrection();
		}

		#endregion
	}
}
