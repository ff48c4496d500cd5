/*
 * Drives the data export dialog. On load it builds the grid columns from the receiver level and
 * the Key flags, creates the exporter, binds the preview list and works out which exams are
 * selected. Row checks and the refresh-exams event recompute the selected exam set from grouped
 * exam data, which is fetched behind a WaitWindow, and always subtract the exams in
 * View.UnselectedExams. When the view raises OnValidate, technology checks run on the selected
 * stations and exams. The export itself runs on a BackgroundWorker that copies the view's
 * selections into the exporter and hands the results, a cancellation or an error back to the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORNETOR.Client.Dto.Extensions;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Stations;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.Export.ExportBuilders;
using RBD.Client.Interfaces;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Client.Services.Lockers;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    using PersenterBase = Presenter<IExportView, UserControl>;

    /// <summary>
    /// Описывает поведение окна экспорта данных
    /// </summary>
    internal class ExportPresenter : PersenterBase
    {
        /// <summary>
        /// Set in View_Load from the receiver. Worker_ExecuteExport uses it without a null check,
        /// so it must be assigned before the worker is started.
        /// </summary>
        private IExporterData Exporter { get; set; }

        /// <summary>
        /// Класс формирования списка данных для экспорта
        /// </summary>
        private IExportBuilder ExportInterfaceBuilder { get; set; }

        /// <summary>
        /// Passes the receiver/sender pair straight to the view. The presenter keeps no copy of
        /// them and reads them back later through View.Receiver and View.Sender.
        /// </summary>
        public void SetExportType(MainTreeType reciever, MainTreeType sender)
        {
            View.ExportType(reciever, sender);
        }

        /// <summary>
        /// One worker per presenter, shared by the start and terminate handlers. Its IsBusy flag is
        /// the only guard against overlapping exports.
        /// </summary>
        private BackgroundWorker Worker = new BackgroundWorker();

        public ExportPresenter(Type form)
            : base(form)
        {
            Worker.WorkerReportsProgress = true;
            Worker.WorkerSupportsCancellation = true;
            // DoWork runs on a thread-pool thread. RunWorkerCompleted is raised back on the thread
            // that called RunWorkerAsync, which here is the UI thread.
            Worker.DoWork += Worker_ExecuteExport;
            Worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            View.Load += View_Load;
            View.OnExportBegin += View_OnExportBegin;
            View.OnExportTerminate += View_OnExportTerminate;
            // The view's checkbox state becomes isChecked. With rebuild true, the list is rebound
            // when the selection turns out to be empty.
            View.OnRefreshExams += (ch) => RefreshExams(ch, true);
            View.OnCheckRow += CheckRow;
            View.OnReloadDataSource += View_OnReloadDataSource;
            View.OnBreakBlocks += View_OnBreakBlocks;
            View.OnValidate += View_OnValidate;
        }


        private void View_OnValidate(object sender, ValidateEventArgs e)
        {
            // Only reports the outcome. What happens on false is up to the view.
            e.IsValid = ValidateData();
        }

        /// <summary>
        /// Breaks the station-exam lock of every selected item for the selected exam dates. It then
        /// clears Locker, rebinds the preview without recomputing exams, and refreshes the other
        /// open export views so they show the new lock state.
        /// </summary>
        private void View_OnBreakBlocks()
        {
            var exportItemIds = View.SelectedExportData.Select(x => x.Id);
            foreach (var id in exportItemIds)
                RbdStationsExams.BreakLock(id, View.SelectedExamDates);
            Locker.Clear();
            BuildList(false);
            ServicesPresenter.UIService.RefreshFormsData<IExportView>(View);
        }

        private void View_OnReloadDataSource()
        {
            // Rebinds with force false, so the current exam selection is kept as it is.
            BuildList(false);
        }

        /// <summary>
        /// формирует колонки таблицы экспорта
        /// </summary>
        private void PopulateExportGridColumns()
        {
            // Receivers of type PPE get a station-oriented set of columns, and every other
            // receiver gets an MSU/OO-oriented set. Both branches then receive the shared planning
            // columns and the progress column. Most count columns start hidden (IsVisible false)
            // and carry summaries.
            var columns = new List<GridColumnEntity>();
            //если экспорт выполняем в ППЭ
            if (View.Receiver == MainTreeType.Ppe)
            {
                columns.Add(new GridColumnEntity
                {
                    Caption = "Код ППЭ",
                    FieldName = "Code",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    Width = 80,
                    IsCentered = true,
                    SortAscending = true,
                    Fixed = true
                });

                //экспортируемый объект
                columns.Add(new GridColumnEntity
                {
                    Caption = "Наименование ППЭ",
                    FieldName = "Name",
                    Width = 180,
                    IsCentered = true,
                    Fixed = true
                });

                columns.Add(new GridColumnEntity
                {
                    Caption = "Код МСУ",
                    FieldName = "MoyoCode",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    Width = 80,
                    IsCentered = true,
                    SortAscending = true
                });

                columns.Add(new GridColumnEntity
                {
                    Caption = "Код АТЕ",
                    FieldName = "Ate",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    Width = 80,
                    IsCentered = true
                });

                columns.Add(new GridColumnEntity
                {
                    Caption = "Экспортировано в ППЭ",
                    FieldName = "PPELocked",
                    Width = 120,
                    IsCentered = true
                });

                // Hidden by default. It only becomes visible through the view's column switches.
                columns.Add(new GridColumnEntity
                {
                    Caption = "Распределений участников на экз.(из них без допуска к ГИА)",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "ParticipantForPpe",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
            }
            else
            {
                //указатель, что код МСУ нужно выводить
                if (!(Key.IsMoyo && View.Receiver == MainTreeType.Region)
                    && !(Key.IsValnoren && View.Receiver == MainTreeType.Moyo)
                    )
                    columns.Add(new GridColumnEntity
                    {
                        Caption = "Код МСУ",
                        FieldName = "MoyoCode",
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,
                        Width = 80,
                        IsCentered = true,
                        SortAscending = true,
                        Fixed = true
                    });
                //указатель, что код ОО нужно выводить              
                columns.Add(new GridColumnEntity
                {
                    Caption = "Код " + (View.Receiver == MainTreeType.School || View.Sender == MainTreeType.School && View.Receiver == MainTreeType.Region ? "ОО" : "МСУ"),
                    FieldName = "Code",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    Width = 80,
                    IsCentered = true,
                    SortAscending = true,
                    Fixed = true
                });
                //Код АТЕ нужно выводить
                if ((!Key.IsMoyo || View.Receiver != MainTreeType.Region) &&
                    (!Key.IsValnoren || View.Receiver != MainTreeType.Moyo) || 
                    (Key.IsValnoren && View.Receiver == MainTreeType.Moyo))
                    columns.Add(new GridColumnEntity
                    {
                        Caption = "Код АТЕ",
                        FieldName = "Ate",
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,
                        Width = 60,
                        IsCentered = true,
                        Fixed = true
                    });
                // As with the code column, the caption reads "ОО" when the receiver is School, or
                // when the sender is School and the receiver is Region, because && binds tighter
                // than ||. For example, sender School with receiver Moyo gives "МСУ". Working the
                // conditions above through: the MSU code column is left out when Key.IsMoyo goes
                // to Region or Key.IsValnoren goes to Moyo. The ATE column is left out only when
                // Key.IsMoyo goes to Region.
                columns.Add(new GridColumnEntity
                {
                    Caption = "Наименование " + (View.Receiver == MainTreeType.School || View.Sender == MainTreeType.School && View.Receiver == MainTreeType.Region ? "ОО" : "МСУ"),
                    FieldName = "Name",
                    Width = 300,
                    HasSummary = true,
                    Fixed = true
                });
                columns.Add(new GridColumnEntity
                {
                    Caption = "Дата экспорта",
                    FieldName = "LastExportDate",
                    Width = 80,
                    IsCentered = true
                });
                // The OO count only makes sense above school level, so it is skipped when either
                // the receiver or the current Key is a school.
                if (View.Receiver != MainTreeType.School && !Key.IsSchool)
                    columns.Add(new GridColumnEntity
                    {
                        Caption = "ОО",
                        FieldName = "OyCount",
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,
                        Width = 80,
                        HasSummary = true,
                        IsCentered = true,
                        IsVisible = false
                    });
                columns.Add(new GridColumnEntity
                {
                    Caption = "Участники",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "ParticipantCount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
                columns.Add(new GridColumnEntity
                {
                    Caption = "ППЭ",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "PPECount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
                columns.Add(new GridColumnEntity
                {
                    Caption = "Работники",
                    FieldName = "WorkerCount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
                columns.Add(new GridColumnEntity
                {
                    Caption = "Распределений участников на экз.",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "ParticipantPlannedCount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
                // Experts follow the same school-level exclusion. This matches View_Load, which
                // turns off expert export for school receivers.
                if (!Key.IsSchool && View.Receiver != MainTreeType.School)
                    columns.Add(new GridColumnEntity
                    {
                        Caption = "Эксперты",
                        FieldName = "ExpertCount",
                        UnboundType = DevExpress.Data.UnboundColumnType.Object,
                        Width = 80,
                        HasSummary = true,
                        IsCentered = true,
                        IsVisible = false
                    });
            }

            // Added for every receiver, including PPE.
            columns.Add(new GridColumnEntity
            {
                Caption = "Спланир. экзаменов",
                UnboundType = DevExpress.Data.UnboundColumnType.Object,
                FieldName = "ExamPlannedCount",
                Width = 80,
                HasSummary = true,
                IsCentered = true,
                IsVisible = false
            });
            columns.Add(new GridColumnEntity
            {
                Caption = "Назначений ППЭ на экз.",
                UnboundType = DevExpress.Data.UnboundColumnType.Object,
                FieldName = "PPEPlannedCount",
                Width = 80,
                HasSummary = true,
                IsCentered = true,
                IsVisible = false
            });
            // Worker and auditorium assignments are skipped at school level, like the expert
            // column.
            if (!Key.IsSchool && View.Receiver != MainTreeType.School)
                columns.Add(new GridColumnEntity
                {
                    Caption = "Назначений работников на экз.",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "WorkerPlannedCount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });
            if (!Key.IsSchool && View.Receiver != MainTreeType.School)
                columns.Add(new GridColumnEntity
                {
                    Caption = "Назначений аудиторий на экз.",
                    UnboundType = DevExpress.Data.UnboundColumnType.Object,
                    FieldName = "AuditoriumPlannedCount",
                    Width = 80,
                    HasSummary = true,
                    IsCentered = true,
                    IsVisible = false
                });

            // Always the last column. IsProgress marks it for the view to draw as a progress cell.
            columns.Add(new GridColumnEntity
            {
                Caption = "Состояние",
                FieldName = "Progress",
                Width = 80,
                IsProgress = true
            });
            // The whole column list is handed to the view in a single call.
            View.PopulateColumns(columns);
        }

        /// <summary>
        /// Формирует данные для экспорта
        /// </summary>
        private void BuildList(bool force)
        {
            // GetDataSource recreates the builder and runs the preview under a wait window. With
            // force true, exams are then recomputed in additive mode without a second rebind.
            View.BindExportList(GetDataSource());
            if (force) RefreshExams(true, false);
        }

        /// <summary>
        /// Обработчик начала экспорта выбранных данных
        /// </summary>
        private void View_OnExportBegin(object sender, EventArgs e)
        {
            // A second start request during a running export is ignored. RunWorkerAsync would
            // throw if the worker were still busy.
            if (!Worker.IsBusy)
                Worker.RunWorkerAsync();
        }

        private bool ValidateData()
        {
            // The technology query only runs when at least one of the two rules below can apply:
            // either the config is not GIA-9 distribution, or it is voice seating to a PPE
            // receiver.
            if (!ServicesPresenter.ConfigService.IsDistribGia9 
                || (Key.IsVoiceSeating() 
                     && View.Receiver == MainTreeType.Ppe))
            {
                var exams = View.SelectedExams.ToArray();
                var ids = View.SelectedExportData.Select(x => x.Id).ToArray();
                // Checks every selected station id against every selected exam id.
                var allTechnologyExams = new StationExamTechnologyQuery(ids, exams).Execute();

                if (!ServicesPresenter.ConfigService.IsDistribGia9)
                {
                    var result =
                        allTechnologyExams.Where(x => x.NotChooseTechnology())
                            .ToArray();

                    if(result.Any())
                    {
                        // Lines are sorted by station code, then by subject code. Each line shows
                        // the station, the exam date as dd.MM.yyyy and the subject name, and
                        // DatExams.Find is looked up twice per line.
                        var errors =
                            result.OrderBy(x => x.StationCode)
                            .ThenBy(x=>x.SubjectCode)
                            .Select(x => $"ППЭ {x.StationCode}: {DatExams.Find(x.ExamGlobalId).ExamDate.ToDate().ToString("dd.MM.yyyy")} ({DatExams.Find(x.ExamGlobalId).SubjectCode.SubjectName})")
                            .ToArray();

                        var message = $"Не указана технология для ППЭ:\n{string.Join("\n", errors)}";
                        // The user's answer becomes the validation result. Confirming lets the
                        // export go on despite the missing technologies.
                        return View.ShowConfirmMessage($"{message}\n\nВсё ранвно продолжить экспорт?");
                    }
                }

                // The outer condition also lets non-GIA-9 configs through, so the GIA-9 check is
                // repeated here to keep the mixed-language rule to GIA-9 voice seating only.
                if (ServicesPresenter.ConfigService.IsDistribGia9 
                    && Key.IsVoiceSeating()
                    && View.Receiver == MainTreeType.Ppe)
                {
                    var result =
                        allTechnologyExams.Where(x => x.IsMixedLingvo)
                            .ToArray();

                    if (result.Any())
                    {
                        // Distinct on the anonymous type compares station code and date by value.
                        // For example, two mixed exams at station 101 on the same date produce
                        // only one line.
                        var errors =
                            result.Select(x => new {x.StationCode, ExamDate=DatExams.Find(x.ExamGlobalId).ExamDate.ToDate().ToString("dd.MM.yyyy") })
                                .Distinct()
                                .OrderBy(x => x.StationCode)
                                .Select(x => $"ППЭ {x.StationCode}: {x.ExamDate} ")
                                .ToArray();

                        var message = $"Экспорт в ППЭ не произведен. Для экзаменов по иностранному языку в смешанной форме экспорт в ППЭ не производится.\n*Исключите из экспорта ППЭ-экзамены со смешанной формой и продолжите экспорт:\n{string.Join("\n", errors)}";
                        View.ShowWarningMessage(message);
                        // Unlike the missing-technology case, this is a hard stop with no option
                        // to continue.
                        return false;
                    }   
                }
            }

            // Reached when neither rule applies or neither finds a problem.
            return true;
        }

        /// <summary>
        /// Обработчик прерывания выгрузки
        /// </summary>
        private void View_OnExportTerminate(object sender, EventArgs e)
        {
            // Requests cancellation, then pumps messages until the worker stops. BackgroundWorker
            // only clears IsBusy when its completion callback is dispatched on this UI thread, so
            // DoEvents is what lets the loop end. As a result, Worker_RunWorkerCompleted runs
            // inside this loop, before the final status text is set.
            if (Worker.IsBusy)
            {
                View.StatusTest = @"Экспорт в процессе прерывания";
                Worker.CancelAsync();
                while (Worker.IsBusy)
                {
                    Application.DoEvents();
                }
                View.StatusTest = @"Экспорт прерван";
            }
        }

        /// <summary>
        /// Завершение процесса экспорта
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is checked first because reading Result throws when the worker failed. A
            // failure, or a result that is not a List of KeyExportResult, is reported as a single
            // Error entry.
            var result = e.Error == null ? e.Result as List<KeyExportResult> : null;
            if (result == null)
            {
                result = new List<KeyExportResult>
                    {
                        new KeyExportResult
                            {
                                ExportResult = ExportResult.Error
                            }
                    };
            }

            View.ExportComplete(result);
            // Locks are cleared and all open forms refreshed after every run, whether it
            // succeeded, failed or was cancelled. For PPE the preview is also rebound so its
            // "exported to PPE" column is current.
            Locker.Clear();
            ServicesPresenter.UIService.RefreshFormsData<IExportView>(View); //обновляем все открытые формы
            if (View.Receiver == MainTreeType.Ppe)
                BuildList(false);
        }

        /// <summary>
        /// Runs on the worker thread. The exporter is filled from the view's current selections and
        /// receives the view and the worker so it can report progress.
        /// </summary>
        private void Worker_ExecuteExport(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            // The temporary folders are emptied before every run, so files from an earlier export
            // are not picked up.
            ServicesPresenter.FolderService.ClearTempFolder(); //очищаем временные директории
            Exporter.ExportItems = View.SelectedExportData;
            Exporter.ExamIds = View.SelectedExams.ToArray();
            Exporter.ExamDates = View.SelectedExamDates;
            Exporter.ParentForm = CurrentView;
            // The target folder depends only on the receiver, the same path View_Load shows in the
            // view.
            Exporter.FolderPath = ServicesPresenter.ConfigService.GetExportPath(View.Receiver);

            var result = Exporter.ExportBegin(View, worker);
            // If cancellation was requested at any point, the exporter's own result is discarded
            // and replaced by a single Cancel entry.
            if (worker != null && worker.CancellationPending)
            {
                e.Result = new List<KeyExportResult>
                    {
                        new KeyExportResult
                            {
                                ExportResult = ExportResult.Cancel
                            }
                    };
            }
            else
                e.Result = result;
        }

        /// <summary>
        /// Обновляет (просчитывает) признак наличия экзамена в составе экспортируемых данных
        /// </summary>
        /// <param name="isChecked">признак наличия в экспорте</param>
        /// <param name="rebuild">нужно ли перерисовывать список</param>
        private void RefreshExams(bool isChecked, bool rebuild)
        {
            // When no rows are selected, both exam sets are reset, and the list is rebound only if
            // rebuild is true. The rebuild flag has no effect in the non-empty branch.
            if (View.SelectedExportData.Count() == 0)
            {
                View.SelectedExams.Clear();
                View.UnselectedExams.Clear();
                View.RefreshExamsLabelInfo();
                if (rebuild)
                    BuildList(false);
            }
            else
            {
                var exportExams = GetExportExams();
                var exams = new HashSet<int>();
                // Only groups with ItemsCount greater than 0 contribute their exams.
                exportExams.Where(c => c.ItemsCount > 0).ToList().ForEach(c => exams.UnionWith(c.Exams));
                // True adds to the current selection, and false replaces it. Exams the user
                // excluded are removed either way. Example: selected {1,2}, unselected {3},
                // computed {2,3,4}. Checked gives {1,2,3,4} minus {3} = {1,2,4}. Unchecked gives
                // {2,3,4} minus {3} = {2,4}.
                if (isChecked)
                    View.SelectedExams.UnionWith(exams.Where(c => !View.SelectedExams.Contains(c)));
                else
                {
                    View.SelectedExams.Clear();
                    View.SelectedExams.UnionWith(exams);
                }
                View.SelectedExams.ExceptWith(View.UnselectedExams);
                View.RefreshExamsLabelInfo();
            }
        }

        /// <summary>
        /// Проверяет, установлены или сняты все чекбоксы в списке для выбора экзаменов, и прочее
        /// </summary>
        /// <param name="id">Объект экспорта</param>
        /// <param name="isChecked">признак наличия в экспорте</param>
        private void CheckRow(IExportObjectId id, bool isChecked)
        {
            // The row's exams are fetched before the empty-selection check, so the wait window
            // appears even when the selection has just become empty.
            var exportExams = GetExportExamsById(id);
            var exams = new HashSet<int>();
            exportExams.Where(c => c.ItemsCount > 0).ToList().ForEach(c => exams.UnionWith(c.Exams));
            // Unchecking the last row resets both exam sets and rebinds the list.
            if (View.SelectedExportData.Count() == 0)
            {
                View.SelectedExams.Clear();
                View.UnselectedExams.Clear();
                View.RefreshExamsLabelInfo();
                BuildList(false);
            }
            else
            {
                // Only a checked row on a non-PPE receiver adds its exams. Unchecking a row never
                // removes exams here, and for PPE the selection is left alone apart from
                // subtracting exclusions.
                if (View.Receiver != MainTreeType.Ppe && isChecked)
                    View.SelectedExams.UnionWith(exams);

                View.SelectedExams.ExceptWith(View.UnselectedExams);
                View.RefreshExamsLabelInfo();
            }
        }

        /// <summary>
        /// Columns must exist before the list is bound, which is why the grid is populated first.
        /// </summary>
        private void View_Load(object sender, EventArgs e)
        {
            PopulateExportGridColumns();
            View.ExportPath = ServicesPresenter.ConfigService.GetExportPath(View.Receiver);

            // A school sender always gets the generic title, whatever the receiver.
            if (View.Sender == MainTreeType.School)
                View.ParentForm.Text = "Экспорт данных";
            else
            {
                switch (View.Receiver)
                {
                    case MainTreeType.School:
                        View.ParentForm.Text = "Экспорт данных для ОО";
                        break;
                    case MainTreeType.Moyo:
                        View.ParentForm.Text = "Экспорт данных для МСУ";
                        break;
                    case MainTreeType.Region:
                        View.ParentForm.Text = "Экспорт данных для РЦОИ";
                        break;
                    case MainTreeType.Ppe:
                        View.ParentForm.Text = "Экспорт данных для ППЭ";
                        break;
                }
            }
            // Expert export is turned off for VALNOREN-to-MSU export and for any school-level sender
            // or receiver. This matches the grid, which hides the expert column for school
            // receivers.
            if (Key.IsValnoren && View.Receiver == MainTreeType.Moyo ||
                View.Sender == MainTreeType.School ||
                View.Receiver == MainTreeType.School)
                View.ExportExperts = false;
            // The exporter must be created before the first export can start. The checks in
            // RefreshExams and BuildList(Key.IsValnoren) make sure exams are computed exactly once on
            // load: directly for non-VALNOREN, and after binding the list for VALNOREN.
            Exporter = ExporterFactory.GetExporter(View.Receiver);
            if (!Key.IsValnoren)
                RefreshExams(true, false);
            BuildList(Key.IsValnoren);
            // Planning export is offered to every Key except the school level.
            View.AllowExportPlanning = !Key.IsSchool;
            if (View.Receiver == MainTreeType.Ppe)
            {
                View.HidePlanning();
                View.HideSbor();
                // For PPE only exam dates with TestTypeCode 4 are offered, and the dates are not
                // pre-selected. Planning and collection controls are hidden, but their columns are
                // shown.
                Func<DatExams, bool> getActual = c => c.TestTypeCode == 4;
                View.PopulateExamDates(DatExams.FindDates(getActual), false);
                View.EnableSelectExamData();
                View.ShowSborColumns = true;
                View.ShowPlanningColumns = true;
            }
            // Lock breaking is only available for PPE receivers, matching View_OnBreakBlocks.
            View.ShowBreakBlocksButton = View.Receiver == MainTreeType.Ppe;
            View.LoadComplete();
        }


        /// <summary>
        /// Возвращает отформатированные данные об ОО-участниках выбранных для экспорта сущностей
        /// </summary>
        public ExportAbstractEntity[] GetDataSource()
        {
            List<ExportAbstractEntity> source = null;

            // The builder is recreated on every call from the current sender, receiver and
            // settings, so a change in ExportSettings takes effect on the next rebind.
            ExportInterfaceBuilder = ExportBuilderFactory.GetBuilder(View.Sender, View.Receiver, View.ExportSettings);

            // ATE visibility is re-applied on each rebind from SectionByArea, overriding whatever
            // PopulateExportGridColumns set up.
            View.SetColumnVisible("Ate", View.ExportSettings.SectionByArea);

            var result = new WaitWindow();
            // source is assigned inside the delegate. ToArray below relies on the wait dialog
            // returning only after the delegate has run, because otherwise source would still be
            // null.
            result.Add(WaitWindow.CallDelegateMethod.Asynh, delegate(object a, EventArgs b)
            {
                source = ExportInterfaceBuilder.BuildExportPreview(View.ExportSettings);
            });
            ShowDialog(result);

            return source.ToArray();
        }
        /// <summary>
        /// Возвращает данные об ОО-участниках выбранной для экспорта сущности
        /// </summary>
        public ExportExamsEntity[] GetExportExamsById(IExportObjectId id)
        {
            List<ExportExamsEntity> source = null;

            var result = new WaitWindow();
            result.Add(WaitWindow.CallDelegateMethod.Asynh, delegate(object a, EventArgs b)
            {
                // Queries a single row by wrapping the id in a one-item array, together with an
                // empty exam-id set and the current receiver.
                source = RbdSchools.GetGrouppedExportExams(new[] { id }, new HashSet<int>(), View.Receiver);
            });
            ShowDialog(result);

            return source.ToArray();
        }
        /// <summary>
        /// Возвращает данные об ОО-участниках выбранных для экспорта сущностей
        /// </summary>
        public ExportExamsEntity[] GetExportExams()
        {
            List<ExportExamsEntity> source = null;

            var result = new WaitWindow();
            result.Add(WaitWindow.CallDelegateMethod.Asynh, delegate (object a, EventArgs b)
            {
                // The same query as GetExportExamsById, but over the whole current selection.
                source = RbdSchools.GetGrouppedExportExams(View.SelectedExportData, new HashSet<int>(), View.Receiver);
            });
            ShowDialog(result);

            return source.ToArray();
        }
    }
}
