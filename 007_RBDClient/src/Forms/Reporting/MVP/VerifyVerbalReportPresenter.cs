/*
 * Builds the verification report on exam registrations, for display or for export to files. The
 * constructor hooks the view's Load event to fill the wave, GIA form and test type lists.
 * ShowReport checks the form and type, gets rows from GetData (a VerifyVerbalReportQuery with a
 * 5000-row prompt), picks subject columns with GetSubjects and hands both to GetPreparedReport.
 * Export opens a reused settings dialog, then writes one file or several grouped by the view's
 * report kind, with paths from ConstructFileName. The OnlyPrinted flag is shared state that
 * reaches the query, the title and a report parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Reporting.ReportingQueries;
using RBD.Client.Services.Reporting;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    public class VerifyVerbalReportPresenter : ReportPresenter<IVerifyReport, Form>
    {
        protected override string ReportName
        {
            get { return "SB13_VerifyVerbal"; }
        }

        private string ViewCaption
        {
            get { return "СБ-13 Контрольный отчет по регистрациям на экзамены по иностранным языкам"; }
        }

        /// <summary>
        /// Starts false; when set it is passed to the query as OnlyPrinted, replaces the report
        /// title with the notice-issue list title, and sends "1" instead of "0" as the OnlyPrinted
        /// parameter.
        /// </summary>
        private bool onlyPrinted;

        public bool OnlyPrinted
        {
            get { return onlyPrinted; }
            set { onlyPrinted = value; }
        }

        public VerifyVerbalReportPresenter(Type form) : base(form)
        {
            // Subscribing here means the filter lists are filled each time the form raises Load.
            View.Load += View_OnLoad;
        }


        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();
            // Only the two GIA forms (ГИА-11, ГИА-9) are offered here; the report header is built from the
            // description of the one selected.
            View.GiaList = new List<INameEntity<int>>(new[]{new NameEntity<int>((int)Gia.Gia11,((Gia.Gia11).GetDescription())), new NameEntity<int>((int)Gia.Gia9,((Gia.Gia9).GetDescription()))});
            // Gve is listed under the label "ГИА" and Opus under its description; ShowReport
            // accepts no other test type.
            View.TestTypesList = new List<INameEntity<int>>(new[] { new NameEntity<int>((int)TestTypeCode.Gve, "ГИА"), new NameEntity<int>((int)TestTypeCode.Opus, (TestTypeCode.Opus).GetDescription()) });
            View.Caption = ViewCaption;
            View.SetGiaFilterVisible(true);
        }

        protected override void ShowReport()
        {
            // The form is checked before the test type, so with neither chosen only the form
            // message appears; each failure returns before any query runs.
            if(View.SelectedGia==Gia.None)
            {
                 XtraMessageBox.Show("Не выбрана форма ГИА.",
                                            "Внимание"
                                            );
                return;
            }

            if(View.SelectedType!=TestTypeCode.Gve && View.SelectedType != TestTypeCode.Opus)
            {
                 XtraMessageBox.Show("Не выбран тип тестирования",
                                            "Внимание"
                                            );
                return;
            }
            
            var data = GetData();
            // Null means GetData found no rows or the user cancelled; the user has already been
            // told, so this just stops.
            if (data == null) return;
            var subjects = GetSubjects();
            var report = GetPreparedReport(data, subjects);
            if (report != null)
            {
                report.ShowReport(ReportName, CurrentView);
            }
        }

        protected override void ExportReport()
        {
            if (_exportSettingDialog == null)
            {
                // The dialog is built once and reused by every later export from this presenter.
                _exportSettingDialog = new VerifyReportExportSettingsDialog();
            }
            DialogResult result = _exportSettingDialog.ShowDialog(CurrentView);

            if (result == DialogResult.Cancel) return;
            // A missing export folder is only reported; nothing is queried or written.
            if (!Directory.Exists(_exportSettingDialog.ExportPath))
            {
                 XtraMessageBox.Show("Папка для экспорта задана некорректно.", "Внимание");
            }
            else
                ExportReport(_exportSettingDialog);
        }

        private VerifyItem[] GetData()
        {
            // Every view filter goes into the query, and the config's BlockByDateEnabled setting
            // is passed as WithoutLockedRegistrations.
            var reportQuery = new VerifyVerbalReportQuery()
            {
                WaveCode = View.SelectedWave,
                AreaId = View.SelectedAte,
                Gia = View.SelectedGia,
                GovernmentId = View.SelectedMoyo,
                LimitPotencial = View.IsLimitPotencial,
                OnlyPrinted = OnlyPrinted,
                OnlyWithExams = View.OnlyWithExams,
                SchoolIds = View.SelectedSchoolIds,
                TestType = View.SelectedType,
                WithoutLockedRegistrations = ServicesPresenter.ConfigService.BlockByDateEnabled
            };

            var reportItems = reportQuery.Execute();

            if (reportItems.Count() == 0)
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр",
                    "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            // Yes returns a new array of the first 5000 rows, Cancel returns null, and No falls
            // through to return the whole array; 6000 rows with Yes gives 5000.
            if (reportItems.Length > 5000)
            {
                DialogResult result = XtraMessageBox.Show(string.Format(
            @"Количество строк отчета: {0}. Формирование отчета может занять значительное время. 

Нажмите Да если хотите вывести в отчете первые 5000 строк.
Нажмите Нет, если вы хотите сформировать отчет полностью.
Нажмите Отмена, чтобы прервать формирование отчета.", reportItems.Length),
            "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning
            );
                if (result == DialogResult.Yes)
                {
                    return reportItems.Take(5000).ToArray();
                }
                if (result == DialogResult.Cancel)
                {
                    return null;
                }
            }

            return reportItems;
        }

        private List<SubjectItem> GetSubjects()
        {
            // Opus takes its subjects from GetOpusSubjects with the type alone; other types look
            // subjects up by GIA form and type.
            return (View.SelectedType == TestTypeCode.Opus) ? SharedReportData.GetOpusSubjects(View.SelectedType) : SharedReportData.GetSubjects(View.SelectedGia, View.SelectedType);
        }

        public void ExportReport(IVerifyReportExportSettings settings)
        {
            // Export reuses GetData, so the empty-result warning and the 5000-row prompt apply
            // here too, and null ends export before any file is written.
            var reportItems = GetData();

            if (reportItems == null) return;

            var subjects = GetSubjects();

            if (settings.SplitFiles)
            {
                // Subject writes one file with every row; Msu, ATE and the two school kinds write
                // one file per group, named by ConstructFileName from the same report kind. A kind
                // not listed writes no file, yet the success message still shows.
                switch (View.RerportKind)
                {
                    case ReportDataType.Subject:
                        var fileName = ConstructFileName(reportItems, settings);
                        GetPreparedReport(reportItems, subjects).ExportReportSilence(fileName, settings.ExportType);
                        break;
                    case ReportDataType.Msu:
                        // Grouped by GovernmentCode; each group's file is MSU_<code> in the export
                        // folder.
                        var reportItemsByMsu = reportItems.GroupBy(x => x.GovernmentCode);
                        foreach (var item in reportItemsByMsu)
                        {
                            var ri = item;
                            fileName = ConstructFileName(ri, settings);
                            GetPreparedReport(ri.ToArray(), subjects).ExportReportSilence(fileName, settings.ExportType);
                        }
                        break;
                    case ReportDataType.ATE:
                        // The key joins area name and code, while the file name uses AreaCode
                        // alone, for example ATE_12 plus the extension.
                        var reportItemsByAte = reportItems.GroupBy(x => string.Format("{0}_{1}", x.AreaName, x.AreaCode));
                        foreach (var item in reportItemsByAte)
                        {
                            var ri = item;
                            fileName = ConstructFileName(ri, settings);
                            GetPreparedReport(ri.ToArray(), subjects).ExportReportSilence(fileName, settings.ExportType);
                        }
                        break;
                    case ReportDataType.MstAndVstItem:
                    case ReportDataType.School:
                        // Both school kinds group by school name and code, and their files go to
                        // MSU_<GovernmentCode>/OO_<SchoolCode>, with folders made on demand.
                        var reportItemsBySchool = reportItems.GroupBy(x => string.Format("{0}_{1}", x.SchoolName, x.SchoolCode));
                        foreach (var item in reportItemsBySchool)
                        {
                            var ri = item;
                            fileName = ConstructFileName(ri, settings);
                            GetPreparedReport(ri.ToArray(), subjects).ExportReportSilence(fileName, settings.ExportType);
                        }
                        break;
                }
            }
            else
            {
                var fileName = ConstructFileName(reportItems, settings);
                GetPreparedReport(reportItems, subjects).ExportReportSilence(fileName, settings.ExportType);
            }
            XtraMessageBox.Show("Отчеты успешно сформированы.");
        }

        private string GetWaveCodeName()
        {
            // Only waves at the highest SchemeVersionID count, compared as doubles, and among them
            // the one whose Code matches the selected wave is used; with versions 3 and 4 present,
            // a code found only under version 3 makes First throw. SelectedWave.Value also throws
            // when no wave is chosen, the case CheckBeforeRunReport reports.
            var wave = DatWaves.FindAll().First(x => Convert.ToDouble(x.SchemeVersionID) == Convert.ToDouble(DatWaves.FindAll().Max(y => y.SchemeVersionID))
            && x.Code == View.SelectedWave.Value);

            return wave.Code + " - " + wave.WaveName;
        }

        private ReportingService GetPreparedReport(VerifyItem[] reportItems,List<SubjectItem> subjects)
        {
            // The title starts from the GIA form's description; Opus replaces it and OnlyPrinted
            // replaces either, so OnlyPrinted with Opus gives the notice-list title.
            var reportName = string.Format("Регистрация на экзамен {0}. Выверка", View.SelectedGia.GetDescription());

            if (View.SelectedType == TestTypeCode.Opus)
            {
                reportName = "Регистрация на сочинение (изложение). Выверка";
            }

            if (OnlyPrinted)
            {
                reportName = "Ведомость выдачи уведомлений";
            }

            // sv_subjcount carries the subject count beside twenty header slots dh1 to dh20, each
            // filled by SharedReportData.GetHeader for subject index 0 to 19. limitpotencial maps
            // null to all participants, Special to specialized and any other value to ordinary.
            return ServicesPresenter.ReportingSerivce
            .AddParam("sv_subjcount", subjects.Count)
            .AddParam("sv_grouptype", (int)View.RerportKind)
            .AddParam("giatype", View.SelectedGia.GetDescription())
            .AddParam("ReportName", reportName)
            .AddParam("wave", GetWaveCodeName())
            .AddParam("limitpotencial", View.IsLimitPotencial == null ? "все участники" : (View.IsLimitPotencial == LimitPotencial.Special ? "специализированный" : "обычный"))
            .AddParam("dh1", SharedReportData.GetHeader(subjects, 0))
            .AddParam("dh2", SharedReportData.GetHeader(subjects, 1))
            .AddParam("dh3", SharedReportData.GetHeader(subjects, 2))
            .AddParam("dh4", SharedReportData.GetHeader(subjects, 3))
            .AddParam("dh5", SharedReportData.GetHeader(subjects, 4))
            .AddParam("dh6", SharedReportData.GetHeader(subjects, 5))
            .AddParam("dh7", SharedReportData.GetHeader(subjects, 6))
            .AddParam("dh8", SharedReportData.GetHeader(subjects, 7))
            .AddParam("dh9", SharedReportData.GetHeader(subjects, 8))
            .AddParam("dh10", SharedReportData.GetHeader(subjects, 9))
            .AddParam("dh11", SharedReportData.GetHeader(subjects, 10))
            .AddParam("dh12", SharedReportData.GetHeader(subjects, 11))
            .AddParam("dh13", SharedReportData.GetHeader(subjects, 12))
            .AddParam("dh14", SharedReportData.GetHeader(subjects, 13))
            .AddParam("dh15", SharedReportData.GetHeader(subjects, 14))
            .AddParam("dh16", SharedReportData.GetHeader(subjects, 15))
            .AddParam("dh17", SharedReportData.GetHeader(subjects, 16))
            .AddParam("dh18", SharedReportData.GetHeader(subjects, 17))
            .AddParam("dh19", SharedReportData.GetHeader(subjects, 18))
            .AddParam("dh20", SharedReportData.GetHeader(subjects, 19))
            .AddParam("OnlyPrinted", OnlyPrinted?"1":"0")
            .AddDataSource("reportItems", reportItems)
            .LoadReport(ReportName);
        }

        private string ConstructFileName(IEnumerable<VerifyItem> reportItems, IVerifyReportExportSettings settings)
        {
            // First throws on an empty sequence; callers pass only non-empty groups or a GetData
            // result already checked to be non-empty.
            var dataItem = reportItems.First();
            string fileName;

            var fileExtension = GetExtention(settings.ExportType);
            // The path follows the view's report kind: ATE and Msu put ATE_<AreaCode> or
            // MSU_<GovernmentCode> straight in the export folder, school kinds nest
            // OO_<SchoolCode> under MSU_<GovernmentCode>, and Subject or any other kind uses
            // SB13_VerifyVerbal.
            switch (View.RerportKind)
            {
                case ReportDataType.ATE:
                    fileName = string.Format("ATE_{0}.{1}", dataItem.AreaCode, fileExtension);
                    return Path.Combine(settings.ExportPath, fileName);
                case ReportDataType.Msu:
                    fileName = string.Format("MSU_{0}.{1}", dataItem.GovernmentCode, fileExtension);
                    return Path.Combine(settings.ExportPath,fileName);
                case ReportDataType.School:
                case ReportDataType.MstAndVstItem:
                    var folderName = string.Format("MSU_{0}", dataItem.GovernmentCode);
                    var msuPath = Path.Combine(settings.ExportPath, folderName);
                    // CreateDirectory does nothing for an existing folder, so schools of one MSU
                    // share it.
                    Directory.CreateDirectory(msuPath);
                    fileName = string.Format("OO_{0}.{1}", dataItem.SchoolCode, fileExtension);
                    return Path.Combine(msuPath, fileName);
                default:
                    fileName = string.Format("{0}.{1}", ReportName, fileExtension);
                    return Path.Combine(settings.ExportPath, fileName);
            }
        }

        protected override bool CheckBeforeRunReport()
        {
            // Errors are collected in a list and shown joined by newlines; the run goes ahead only
            // when the list is empty.
            var errors = new List<String>();
            if (!View.SelectedWave.HasValue)
                errors.Add("Выберите этап");
            if (errors.Count > 0)
            {
                View.ShowInfoMessage(string.Join("\n", errors.ToArray()));
            }
            return errors.Count == 0;
        }
    }
}
