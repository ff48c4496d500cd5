/*
 * Builds the exam registration verification report, or, when OnlyPrinted is set, the notification
 * issue sheet, for display or for export to files. On load the view gets waves, the Gia9/Gia11
 * forms and two test types whose labels follow the IsDistribGia9 setting. Showing and exporting
 * both run GetData, then GetSubjects, then GetPreparedReport. GetData queries VerifyItem rows from
 * the view filters and may trim them to 5000, and GetPreparedReport loads the SB04 template with
 * up to 22 subject header parameters. Export writes one file, or one file per government, area or
 * school group, with paths built by ConstructFileName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Reporting.ReportingQueries;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using ReportingService = RBD.Client.Services.Reporting.ReportingService;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.MVP
{
    /// <summary>
    /// Выверка регистрационных форм
    /// </summary>
    public class VerifyReportPresenter : Planing.MVP.ReportPresenter<IVerifyReport, Form>
    {
        public VerifyReportPresenter(Type form) : base(form)
        {
            View.Load += View_OnLoad;
        }

        /// <summary>
        /// Switches the caption, the report title, the OnlyPrinted query filter and report
        /// parameter, and, under IsDistribGia9, the subject list.
        /// </summary>
        private bool onlyPrinted;

        protected override string ReportName
        {
            get { return "SB04_VerifyReport"; }
        }

        private string ViewCaption
        {
            get
            {
                // The caption is read only in View_OnLoad, so OnlyPrinted must be set before the
                // form loads to change it.
                return OnlyPrinted ?
                    "ПЛ-08. Ведомость выдачи уведомлений" :
                    "СБ-04 Регистрация на экзамен. Выверка";
            }
        }

        public bool OnlyPrinted
        {
            get { return onlyPrinted; }
            set { onlyPrinted = value; }
        }



        /// <summary>
        /// The GIA list offers only Gia9 and Gia11; the labels of both test types depend
        /// on the IsDistribGia9 setting.
        /// </summary>
        public void View_OnLoad(object sender, EventArgs e)
        {
            View.WavesList = DatWaves.FindNameEntityAll();

            View.GiaList = new List<INameEntity<int>>( new[]
            {
                new NameEntity<int>((int) Gia.Gia9, Gia.Gia9.GetDescription()),
                new NameEntity<int>((int) Gia.Gia11, Gia.Gia11.GetDescription()),
            });

            // The Gve code is the item labelled «ГИА» or «ГИА-9». ShowReport accepts only these
            // two codes.
            View.TestTypesList = new List<INameEntity<int>>(new[]
            {
                new NameEntity<int>((int) TestTypeCode.Gve, ServicesPresenter.ConfigService.IsDistribGia9 ? "ГИА-9" : "ГИА"),
                new NameEntity<int>((int) TestTypeCode.Opus, ServicesPresenter.ConfigService.IsDistribGia9 ? "Собеседование" : TestTypeCode.Opus.GetDescription()),
            });

            View.Caption = ViewCaption;
            View.SetGiaFilterVisible(true);
            // Whether the hide-document-and-birthday option can be used depends only on the
            // IsRennefenGia9 module flag.
            View.HideDocumentAndBirthdayEnabled = Services.Modules.IsRennefenGia9;
        }

        protected override void ShowReport()
        {
            // The GIA form is checked before the test type, and each failure shows its own message
            // and stops.
            if (View.SelectedGia == Gia.None)
            {
                XtraMessageBox.Show("Не выбрана форма ГИА.", "Внимание");
                return;
            }
            if (View.SelectedType != TestTypeCode.Gve && View.SelectedType != TestTypeCode.Opus)
            {
                XtraMessageBox.Show("Не выбран тип тестирования", "Внимание");
                return;
            }

            var reportItems = GetData();

            // A null result means the user was already warned or pressed Cancel, so the method
            // returns without another message.
            if (reportItems == null)
                return;

            var subjects = GetSubjects();

            var reportService = GetPreparedReport(reportItems, subjects);

            // GetPreparedReport returns whatever LoadReport returns; when that is null, nothing is
            // shown.
            if (reportService != null)
            {
                reportService.ShowReport(ReportName, CurrentView);
            }
        }

        protected override void ExportReport()
        {
            // The dialog is created on the first export, and the same instance is shown on every
            // later export.
            if (_exportSettingDialog == null)
            {
                _exportSettingDialog = new VerifyReportExportSettingsDialog();
            }
            var result = ((Form) _exportSettingDialog).ShowDialog(CurrentView);
            if (result == DialogResult.Cancel)
                return;

            // The path is checked only after the dialog is confirmed. A missing folder gives a
            // warning and nothing is exported.
            if (!Directory.Exists(_exportSettingDialog.ExportPath))
            {
                XtraMessageBox.Show("Папка для экспорта задана некорректно.", "Внимание");
            }
            else
                ExportReport((IVerifyReportExportSettings) _exportSettingDialog);
        }


        private VerifyItem[] GetData()
        {
            // Registrations locked by date are left out only when the BlockByDateEnabled setting
            // is on.
            var query = new VerifyReportQuery
            {
                WaveCode = View.SelectedWave,
                Gia = View.SelectedGia,
                TestTypeCode = View.SelectedType,
                GovernmentId = View.SelectedMoyo,
                AreaId = View.SelectedAte,
                OnlyPrinted = OnlyPrinted,
                LimitPotencial = View.IsLimitPotencial,
                SchoolIds = View.SelectedSchoolIds,
                WithoutLockedRegistrations = ServicesPresenter.ConfigService.BlockByDateEnabled,
                OnlyWithExams = View.OnlyWithExams
            };

            var reportItems = query.Execute();

            // An empty result warns the user and returns null, so callers never see an empty
            // array.
            if (!reportItems.Any())
            {
                XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            // Example: with 7200 rows, Yes returns the first 5000, No returns all 7200 and Cancel
            // returns null.
            if (reportItems.Length > 5000)
            {
                var result = XtraMessageBox.Show(string.Format(
                    "Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 5000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.",
                    reportItems.Length), "Внимание", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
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
            // The Opus type always uses the Opus subjects. Under IsDistribGia9 the notification
            // sheet takes its subjects by GIA form alone, without the test type.
            if (View.SelectedType == TestTypeCode.Opus)
            {
                return SharedReportData.GetOpusSubjects(View.SelectedType);
            }

            if (ServicesPresenter.ConfigService.IsDistribGia9)
            {
                return OnlyPrinted ?
                    SharedReportData.GetSubjectsWithoutVoice(View.SelectedGia) :
                    SharedReportData.GetSubjects(View.SelectedGia, View.SelectedType);
            }
            return SharedReportData.GetSubjects(View.SelectedGia, View.SelectedType);
        }

        /// <summary>
        /// Экспортирование отчетов в зависимости от настроек экспорта
        /// </summary>
        public void ExportReport(IVerifyReportExportSettings settings)
        {
            // Export runs the same query and the same 5000-row prompt as showing, so an export can
            // hold only the first 5000 rows.
            var reportItems = GetData();

            if (reportItems == null)
                return;

            var subjects = GetSubjects();

            // In split mode, School writes a single file. MOUO, ATE and the school kinds prepare a
            // separate template per group and write one file each. A kind not listed in the switch
            // writes no file in this mode.
            if (settings.SplitFiles)
            {
                switch (View.RerportKind)
                {
                    case ReportDataType.School:
                        var reportService = GetPreparedReport(reportItems, subjects);
                        var filename = ConstructFileName(reportItems, settings);
                        reportService.ExportReportSilence(filename, settings.ExportType);
                        break;
                    case ReportDataType.MOUO:
                        // Example: items with GovernmentCode 12 and 15 give two files, MSU_12 and
                        // MSU_15, each holding only its own rows.
                        foreach (var group in reportItems.GroupBy(x => x.GovernmentCode))
                        {
                            var govGroup = group;
                            var govService = GetPreparedReport(govGroup.ToArray(), subjects);
                            var govFilename = ConstructFileName(govGroup, settings);
                            govService.ExportReportSilence(govFilename, settings.ExportType);
                        }
                        break;
                    case ReportDataType.ATE:
                        foreach (var group in reportItems.GroupBy(x => x.AreaName + "_" + x.AreaCode))
                        {
                            var areaGroup = group;
                            var areaService = GetPreparedReport(areaGroup.ToArray(), subjects);
                            var areaFilename = ConstructFileName(areaGroup, settings);
                            areaService.ExportReportSilence(areaFilename, settings.ExportType);
                        }
                        break;
                    case ReportDataType.MOuOSchool:
                    case ReportDataType.ATESchool:
                        // The MOuOSchool and ATESchool kinds group the same way. ConstructFileName
                        // places each school file in a folder named after its GovernmentCode.
                        foreach (var group in reportItems.GroupBy(x => x.SchoolName + "_" + x.SchoolCode))
                        {
                            var schoolGroup = group;
                            var schoolService = GetPreparedReport(schoolGroup.ToArray(), subjects);
                            var schoolFilename = ConstructFileName(schoolGroup, settings);
                            schoolService.ExportReportSilence(schoolFilename, settings.ExportType);
                        }
                        break;
                }
            }
            else
            {
                var filename = ConstructFileName(reportItems, settings);
                var reportService = GetPreparedReport(reportItems, subjects);
                reportService.ExportReportSilence(filename, settings.ExportType);
            }

            XtraMessageBox.Show("Отчеты успешно сформированы.");
        }

        #region prepare report

        /// <summary>
        /// Chooses the wave with the selected code among rows whose SchemeVersionID equals the
        /// highest one; versions are compared as doubles. Example: with versions "1" and "2", only
        /// rows of version 2 match. First throws if the latest scheme has no wave with that code.
        /// </summary>
        private string GetWaveCodeName()
        {
            //формирование заголовка этапа по номеру этапа и имени этапа
            var waveData = DatWaves.FindAll().First(x =>
                Convert.ToDouble(x.SchemeVersionID) ==
                Convert.ToDouble(DatWaves.FindAll().Max(y => y.SchemeVersionID))
                && x.Code == View.SelectedWave.Value);
            var wave = waveData.Code + " - " + waveData.WaveName;
            return wave;
        }

        private ReportingService GetPreparedReport(VerifyItem[] reportItems, List<SubjectItem> subjects)
        {
            // Title precedence: OnlyPrinted overrides the Opus title, which overrides the GIA-form
            // title.
            string reportName = string.Format("Регистрация на экзамен {0}. Выверка", View.SelectedGia.GetDescription());
            if (View.SelectedType == TestTypeCode.Opus)
            {
                reportName = string.Format("Регистрация на {0}. Выверка", ServicesPresenter.Resource.OpusName.ToLower());
            }
            if (OnlyPrinted)
            {
                reportName = "Ведомость выдачи уведомлений";
            }

            // sv_subjcount gives the subject count, and dh1 to dh22 carry the header for subject
            // positions 0 to 21. limitpotencial is "все участники" for null, "специализированный"
            // for Special and "обычный" for any other value.
            var reportingService = ServicesPresenter.ReportingSerivce
                .AddParam("sv_subjcount", subjects.Count) 
                .AddParam("sv_grouptype", (int) View.RerportKind)
                .AddParam("giatype", View.SelectedGia.GetDescription())
                .AddParam("ReportName", reportName)
                .AddParam("wave", GetWaveCodeName())
                .AddParam("limitpotencial", View.IsLimitPotencial == null
                        ? "все участники"
                        : View.IsLimitPotencial == LimitPotencial.Special ? "специализированный" : "обычный")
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
                .AddParam("dh21", SharedReportData.GetHeader(subjects, 20))
                .AddParam("dh22", SharedReportData.GetHeader(subjects, 21))
                .AddParam("OnlyPrinted", OnlyPrinted ? "1" : "0")
                .AddParam("HideDocumentAndBirthday", View.HideDocumentAndBirthday)
                .AddDataSource("reportItems", reportItems)
                .LoadReport(ReportName);
            return reportingService;
        }

        private string ConstructFileName(IEnumerable<VerifyItem> reportItems, IVerifyReportExportSettings settings)
        { 
            // First throws on an empty sequence. Callers pass either GetData output, which is
            // never empty, or a non-empty group.
            var item = reportItems.First();
            string filename;
            string ext = GetExtention(settings.ExportType);
            switch (View.RerportKind)
            {
                // Example: AreaCode 05 with ext "xls" gives ExportPath\ATE_05.xls.
                case ReportDataType.ATE:
                    filename = string.Format("ATE_{0}.{1}", item.AreaCode, ext);
                    return Path.Combine(settings.ExportPath, filename);
                case ReportDataType.MOUO:
                    filename = string.Format("MSU_{0}.{1}", item.GovernmentCode, ext);
                    return Path.Combine(settings.ExportPath, filename);
                case ReportDataType.MOuOSchool:
                case ReportDataType.ATESchool:
                    // School kinds create the MSU_<GovernmentCode> subfolder if it is missing,
                    // then name the file OO_<SchoolCode>.
                    var dirName = string.Format("MSU_{0}", item.GovernmentCode);
                    var localPath = Path.Combine(settings.ExportPath, dirName);
                    Directory.CreateDirectory(localPath);
                    filename = string.Format("OO_{0}.{1}", item.SchoolCode, ext);
                    return Path.Combine(localPath, filename);
                // School and any other kind use the template name, giving SB04_VerifyReport.<ext>
                // in the export folder.
                default:
                    filename = string.Format("{0}.{1}", ReportName, ext);
                    return Path.Combine(settings.ExportPath, filename);
            }
        }

        #endregion

        /// <summary>
        /// Only the wave is required here. Errors are joined with newlines into a single message,
        /// and the GIA form and test type are checked in ShowReport.
        /// </summary>
        protected override bool CheckBeforeRunReport()
        {
            var errors = new List<string>();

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
