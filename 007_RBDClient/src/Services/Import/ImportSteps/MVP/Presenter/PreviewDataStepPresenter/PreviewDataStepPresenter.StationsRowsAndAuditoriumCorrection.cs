/*
 * Builds the summary rows for the station grid and runs the correction dialogs for stations and
 * their auditoriums. InsertStation compares two sets of stations: those passed in from the table
 * and the loaded stations in DataSourceManager.DataSource that are ReadyToProcess. It writes each
 * column as "table (ready)". The two dialog methods share one sequence: choose the items, return
 * early if there are none, show ImportCommonViewPresenter, and, only when the user confirms with
 * some selection change, refresh the planning tree for every non-new item and then call
 * RefreshStations(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.Common.Enums;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Common.Enums;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;


namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter {
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep> {
        #region Работа с ППЭ
        /// <summary>
        /// Appends one row to result. Nearly every count column has the form "X (Y)", where X
        /// counts the matching stations passed in filteredStations and Y counts the matching loaded
        /// stations that are ReadyToProcess. For example, 5 matching table stations of which 3 are
        /// ready give Count "5 (3)". DbEqualented repeats the ready count on both sides, and
        /// Excluded and Broken always show 0 before the parentheses.
        /// </summary>
        static void InsertStation(ref List<ImportEntityGridItem> result, IEnumerable<ImportStationEntity> filteredStations, Guid grouppedId, bool disabled, string code, string name, Func<ImportStationEntity, bool> filteredExpression) {
            //выбранные в таблице ППЭ, подходящие под условия фильра (если фильтра нет, то все)
			List<ImportStationEntity> newStationsList = filteredStations.Where(filteredExpression).ToList();

            //ППЭ подходящие под условия из загруженных
			List<ImportStationEntity> stationsList = DataSourceManager.DataSource.Stations.Where(c => c.ReadyToProcess).Where(filteredExpression).ToList();

            //not included
			int brokenCount = DataSourceManager.DataSource.Stations.Where(filteredExpression).Count(c => c.IsAnyBroken);
			// Broken and excluded counts cover all loaded stations that match the filter, not just
			// the ready ones.
			int excludedCount = DataSourceManager.DataSource.Stations.Where(filteredExpression).Count(c => c.IsAnyExcluded);

			// True as soon as any matching loaded station has HasCrytical set, whether or not it
			// is ready.
			bool hasCrytical = DataSourceManager.DataSource.Stations.Where(filteredExpression).Count(c => c.HasCrytical) > 0;
			
			//выбранные в фильтре, подходящие под условия из загруженных
			int selected = stationsList.Count;
			// False when every ready station is locked in the interface, or when none are ready.
			// Either case disables the whole row.
			bool hasLockUnselectable = (stationsList.Any(c => !c.IsLockedInInterface));
			//количество ППЭ у узла "ППЭ", в таблице, которые и будет выгружаться
			int total = newStationsList.Count;
			
			// Advances the progress indicator once for each row built.
			MessageManager.DoProgressStep();
			
			// The Choose state is derived from the ready count against the table count.
			result.Add(new ImportEntityGridItem {
				
				Id = grouppedId,

                Choose = CommonHelper.GetChooseState(selected, total),

				IsDisabled = disabled || (!hasLockUnselectable), //поторо недоступен для редактирования всей таблицей

				HasCrytical = hasCrytical,

				ImportObjectType = MainTreeType.Stations,
				Code = code,
				Name = name,

				Count = String.Format("{0} ({1})", total, selected),

				New = String.Format("{0} ({1})", newStationsList.Count(x => x.IsNew), stationsList.Count(x => x.IsNew)),
				
				Changed = String.Format("{0} ({1})", newStationsList.Count(x => x.IsChanged), stationsList.Count(x => x.IsChanged)),

				DbEqualented = String.Format("{0} ({0})", stationsList.Count(x => x.DbEqualented)),

				Excluded = String.Format("0 ({0})", excludedCount),

				Deleted = String.Format("{0} ({1})", newStationsList.Count(x => x.IsDeleted), stationsList.Count(x => x.IsDeleted)),

				Broken = String.Format("0 ({0})", brokenCount),
				
				Format = String.Format("{0} ({1})", newStationsList.Count(x => x.IsCryticalFormat), stationsList.Count(x => x.IsCryticalFormat)),

				Obsolete = String.Format("{0} ({1})", newStationsList.Count(x => x.IsObsolete ), stationsList.Count(x => x.IsObsolete )),

				BlockedByDate = String.Format("{0} ({1})", newStationsList.Count(x => x.BlockedByDate), stationsList.Count(x => x.BlockedByDate)),

				CodeChanged = String.Format("{0} ({1})", newStationsList.Count(x => x.IsCodeChanged), stationsList.Count(x => x.IsCodeChanged)),
				
				CodeNonUnique = String.Format("{0} ({1})", newStationsList.Count(x => x.IsCodeNonUnique), stationsList.Count(x => x.IsCodeNonUnique)),

				WithIncorrectedAuditoriums = String.Format("{0} ({1})", newStationsList.Count(x => x.WithIncorrectedAuditoriums), stationsList.Count(x => x.WithIncorrectedAuditoriums)),

				PPEWithoutAuditoriums = String.Format("{0} ({1})", newStationsList.Count(x => x.PPEWithoutAuditoriums), stationsList.Count(x => x.PPEWithoutAuditoriums)),

				PPEWithDeletedAuditoriums = String.Format("{0} ({1})", newStationsList.Count(x => x.PPEWithDeletedAuditoriums), stationsList.Count(x => x.PPEWithDeletedAuditoriums)),

				CryticalPlanningChanges = String.Format("{0} ({1})", newStationsList.Count(x => x.CryticalPlanningChanges), stationsList.Count(x => x.CryticalPlanningChanges))

			});
        }
		
		/// <summary>
		/// Filters stations by the school id held in the clicked row and narrows them by category.
		/// It shows them in a dialog, and after a confirmed change it updates the planning tree and
		/// rebuilds the station rows.
		/// </summary>
		void StationsDialogProcessing(ViewObjectsParamsEntity parms, ImportEntityGridItem entity, ImportObjectCategory category) {
            //диалоговое окно
			ImportCommonViewPresenter<ImportStationEntity> Dialog = new ImportCommonViewPresenter<ImportStationEntity>(typeof(ImportObjectsViewDialog));

            // Writes into the caller's parms object, so the title change stays on it after this
            // call.
            parms.GridInfoTitle = parms.ObjectsCategory + " ППЭ";

            Func<ImportStationEntity, bool> whereImportEnitityFunc;

            //коррекция ППЭ
			if(WizardSettings.Sender == ImportSenderType.UnTransformed) {
                // For an UnTransformed sender, an empty row id selects stations with no school.
                // Any other id selects that school's stations together with those whose school is
                // Guid.Empty. Every other sender matches the school id exactly.
                if ((Guid)entity.Id == Guid.Empty)
                    whereImportEnitityFunc = c => c.Item.School == null;
                else
                    whereImportEnitityFunc = c => 
                        c.Item.School == (Guid)entity.Id || c.Item.School == Guid.Empty;
			}
			else
				whereImportEnitityFunc = c => c.Item.School == (Guid)entity.Id;
				
			//отбирает те, которые подходят по условию (ГУИД равен, а если нет, то всемх этих с пустым ГУИД и равным коду, 
			//тоже добавляет, но они проверяются отдельно), "Type == true", тоже проверяется отдельно (выше условие)
            IEnumerable<ImportStationEntity> stationsList = DataSourceHelper.GetStationsItems(DataSourceManager.DataSource.Stations.Where(whereImportEnitityFunc), category);

			// No dialog opens when no station passes the filter and category selection.
			if(!stationsList.Any()) return;
				
            //отображает ппэ, отобращает аудиториии после коррекций
			if(Dialog.ShowDialog(stationsList.OfType<ImportStationEntity>(), parms) == DialogResult.OK) {
					
				//если чего-то подтвердили, то проверяем выделились ли строчки
				if(Dialog.Unselections.Count == 0 && Dialog.Selections.Count == 0) return;
					
				//обновляем дерево
				foreach (var station in DataSourceManager.DataSource.Stations.Where(c => ((c.ReadyToProcess) && (!(c.IsNew)))))
					ObjectsTreeRefreshers.RefreshPlanningTree(station, true);
					
				// Together with the loop above, this refreshes every non-new station in the tree:
				// with true if it is ReadyToProcess, otherwise with false. New stations are never
				// passed here.
				foreach (var station in DataSourceManager.DataSource.Stations.Where(c => ((!(c.ReadyToProcess)) && (!(c.IsNew)))))
					ObjectsTreeRefreshers.RefreshPlanningTree(station, false);
					
				// Rebuilds the station rows only after the tree reflects the new selection.
				RefreshStations(false);
			}
		}
		#endregion

        #region Работа с аудиториями
        /// <summary>
        /// Keeps the DtoId of each non-new station that is either ready and not deleted, or
        /// deleted, not broken and not ReadyToImport. It then returns auditoriums of those
        /// stations, leaving out existing unready deleted ones, deleted ones with an incorrect
        /// station, and those whose station is deleted. The id list is built at once, but the
        /// returned Where is deferred, so each enumeration filters the auditoriums again.
        /// </summary>
        public IEnumerable<ImportEntity<AuditoriumsDto>> GetAuditoriumsReadyToCorrection()
        {
            //Отбираем аудитории из ППЭ, загруженных для дальнейшего импорта ...
            var stationsIds = DataSourceManager.DataSource.Stations.Where(c => !(c.IsNew || 
                !c.ReadyToProcess 
                || c.IsAnyDeleted) 
                || (!c.IsNew 
                    && c.IsAnyDeleted 
                    && !c.IsAnyBroken
                    && !c.ReadyToImport)).Select(c => c.DtoId).ToList();

            // ... исключая те, что загружены из БД и отмечены как удаленные
            return DataSourceManager.DataSource.Auditoriums.Where(
                q => 
                    stationsIds.Contains(q.Item.Station)
                    && !(!q.IsNew && !q.ReadyToProcess && q.IsDeleted) && !(q.WithIncorrectPpe && q.IsDeleted) 
                    && !q.StationIsDeleted);
        }

        /// <summary>
        /// Shows auditoriums that are candidates for correction and applies the user's selection to
        /// the planning tree the same way the station dialog does.
        /// </summary>
        void ShowCorrectAuditoriumsDialog() {

            // The grid title refers to auditoriums missing from the imported auditorium set that
            // are proposed for deletion from the database.
            var parms = new ViewObjectsParamsEntity {
                Title = "Коррекция аудиторного фонда ППЭ",
                DialogInfoTitle = "Коррекция аудиторного фонда ППЭ",
                DialogInfoVisible = false,
                ChooseVisible = true,
                GridInfoTitle = "Аудитория отсутствующие в аудиторном фонде импорта и предлагаемые для удаления из БД РЦОИ"
            };


            ImportCommonViewPresenter<ImportEntity<AuditoriumsDto>> Dialog = new ImportCommonViewPresenter<ImportEntity<AuditoriumsDto>>(typeof(ImportObjectsViewDialog));

            // Despite its name, this variable holds auditoriums. Any below and the dialog each run
            // the deferred filter.
            IEnumerable<ImportEntity<AuditoriumsDto>> stationsList = GetAuditoriumsReadyToCorrection(); 

            // Tells the user that every station needing correction has been excluded, and opens no
            // dialog.
            if (!stationsList.Any())
            {
                MessageBox.Show("Исключены все ППЭ подлежащие корректировке");
                return;
            }

            if (Dialog.ShowDialog(stationsList, parms) == DialogResult.OK) {
                // A confirmed dialog with no selection changes leaves the tree and grid untouched.
                if (Dialog.Unselections.Count == 0 && Dialog.Selections.Count == 0) return;
                
                // Non-new auditoriums are refreshed with true when ready, and with false in the
                // next loop. New auditoriums are skipped.
                foreach (var station in DataSourceManager.DataSource.Auditoriums.Where(c => ((c.ReadyToProcess) && (!(c.IsNew)))))
                    ObjectsTreeRefreshers.RefreshPlanningTree(station, true);
                
                foreach (var station in DataSourceManager.DataSource.Auditoriums.Where(c => ((!(c.ReadyToProcess)) && (!(c.IsNew)))))
                    ObjectsTreeRefreshers.RefreshPlanningTree(station, false);
                
                // After the auditorium tree update, the station rows are rebuilt as in the station
                // dialog.
                RefreshStations(false);

            }

        }
        #endregion
    }
}
