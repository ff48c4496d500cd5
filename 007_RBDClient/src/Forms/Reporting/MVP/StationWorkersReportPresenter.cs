/*
 * Builds the station-workers report from the filter choices on the view, and either returns a
 * prepared reporting service for display or exports the report to files. Prepare and the export
 * path both fetch rows through StationWorkersReport.GetItems with the same filter arguments. Both
 * then attach the same four parameters and one data source, and the three Get helpers supply the
 * header captions. In the by-school files split mode, export skips the base routine, asks for
 * settings in a dialog that is kept between calls, and writes one file per MSU and school pair
 * into per-MSU folders.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Castle.ActiveRecord;

using RBD.Client.Common.Entity.Reporting;
using RBD.Client.Domain;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.MVP;
using RBD.Client.Reporting;
using RBD.Client.Services;
using RBD.Common.Enums;

using DialogResult=System.Windows.Forms.DialogResult;

namespace RBD.Client.Forms.Reporting.MVP
{
	public class StationWorkersReportPresenter : ReportPresenter<IStationWorkersReport, System.Windows.Forms.Form>
	{

		public StationWorkersReportPresenter(System.Type form) : base(form)
		{
		}


		/// <summary>
		/// The Modules.WorkerRoles flag picks the template name, and the same name is used both to
		/// load the report and to name the unsplit export file.
		/// </summary>
		protected override string ReportName => Modules.WorkerRoles ? "SB02m_StationWorkersReport" : "SB02_StationWorkersReport";


		protected override Services.Reporting.ReportingService Prepare()
		{
			// Any -1 in SelectedSpecs is removed from the list, and its presence is passed as a
			// separate flag; for selections {3, -1, 7} the call gets {3, 7} and true.
			StationWorkerItem[] reportItems =
				StationWorkersReport.GetItems(View.SelectedSpecs.Where(x => !x.Equals(-1)).ToList(), View.SelectedSpecs.Count(x => x.Equals(-1)) > 0, View.AllSpecs, View.SelectedPositions, View.SelectedMoyo, View.SelectedArea, View.SelectedStation, View.SelectedOy, View.SelectedRoles);

			if (0 < reportItems.Length)
			{
				// Above 5000 rows the user must choose: Yes keeps only the first 5000, No keeps
				// every row, and Cancel stops with null.
				if (reportItems.Length > 5000)
				{
					var result= DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Количество строк отчета: {0}. Формирование отчета может занять значительное время. \n\nНажмите Да если хотите вывести в отчете первые 5000 строк.\nНажмите Нет, если вы хотите сформировать отчет полностью.\nНажмите Отмена, чтобы прервать формирование отчета.", reportItems.Length), "Внимание", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);

					if (result == DialogResult.Yes)
					{
						reportItems = reportItems.Take(5000).ToArray();
					}

					if (result == DialogResult.Cancel)
					{
						return null;
					}
				}

				string moyo = GetMoyo();
				string station = GetStation();
				string oy = GetOy();

				// __split carries the split enum's integer value as a decimal string, so a member
				// with value 2 is sent as "2".
				return
					ServicesPresenter.ReportingSerivce
									 .AddParam("moyo", moyo)
									 .AddParam("station", station)
									 .AddParam("oy", oy)
									 .AddParam("__split", ((int)View.ReportSplit).ToString("d"))
									 .AddDataSource("reportItems", reportItems);
			}

			// Reached only when GetItems returned no rows; returning null tells the caller there
			// is nothing to show.
			DevExpress.XtraEditors.XtraMessageBox.Show("Выбранному фильтру не соответствует ни одна запись в базе данных. Задайте другой фильтр", "Предупреждение", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			return null;
		}


		/// <summary>
		/// Each of these three helpers looks up the selected record by id and returns "code -
		/// name", or an empty string when nothing is selected or no record is found.
		/// </summary>
		private string GetOy()
		{
			RbdSchools rbdOy = View.SelectedOy.HasValue ? ActiveRecordBase<RbdSchools>.Find(View.SelectedOy) : null;
			return rbdOy != null ? rbdOy.SchoolCode + " - " + rbdOy.SchoolName : "";
		}


		private string GetStation()
		{
			RbdStations rbdStation = View.SelectedStation.HasValue ? ActiveRecordBase<RbdStations>.Find(View.SelectedStation) : null;
			return rbdStation != null ? rbdStation.StationCode + " - " + rbdStation.StationName : "";
		}


		private string GetMoyo()
		{
			RbdGovernments rbdMoyo = View.SelectedMoyo.HasValue ? ActiveRecordBase<RbdGovernments>.Find(View.SelectedMoyo) : null;
			return rbdMoyo != null ? rbdMoyo.GovernmentCode + " - " + rbdMoyo.GovernmentName : "";
		}



		/// <summary>
		/// Экспортирует отчет с настройками пользователя 
		/// </summary>
		protected override void ExportReport()
		{
			// Only the by-school files split takes the custom path; every other split uses the
			// base export.
			if (View.ReportSplit != StationWorkersReportSplit.MsuMoyoOy_ByOyFiles)
				base.ExportReport();
			else
			{
				if (_exportSettingDialog == null)
				{
					// The dialog is created once and kept in the field, so its settings stay the
					// same across exports.
					_exportSettingDialog = new VerifyReportExportSettingsDialog(true);
				}
				DialogResult dr = _exportSettingDialog.ShowDialog(CurrentView);
				if (dr == DialogResult.Cancel) return;

				// The folder is checked before any export; if it does not exist, a warning is
				// shown and no files are written.
				if (!Directory.Exists(_exportSettingDialog.ExportPath))
				{
					DevExpress.XtraEditors.XtraMessageBox.Show("Папка для экспорта задана некорректно.", "Внимание");
				}
				else ExportReport(_exportSettingDialog);
			}
		}

		/// <summary>
		/// Fetches the rows again with the same filters but without the 5000-row prompt, so every
		/// matching row is exported.
		/// </summary>
		public void ExportReport(IVerifyReportExportSettings settings)
		{
			StationWorkerItem[] reportItems =
				StationWorkersReport.GetItems(View.SelectedSpecs.Where(x => x != -1).ToList(), View.SelectedSpecs.Count(x => x == -1) > 0, View.AllSpecs, View.SelectedPositions, View.SelectedMoyo, View.SelectedArea, View.SelectedStation, View.SelectedOy, View.SelectedRoles);

			if (reportItems == null) return;

			if (settings.SplitFiles)
			{
				// Grouping is by MSU and school code; rows with code 0 fall into one group per MSU,
				// which gets the "not at a school" file name.
				var exportGroup = reportItems.GroupBy(x => string.Format("{0}_школа_{1}",x.Msu,x.SchoolCode));

				foreach (var group in exportGroup)
				{
					// Each group becomes its own file, built with a freshly prepared service for
					// that group.
					string exportFileName = ConstructFileName(group, settings);

					GetPreparedReport(group.ToArray()).ExportReportSilence(exportFileName, settings.ExportType);
				}
			}
			else
			{
				string exportFileName = ConstructFileName(reportItems, settings);
				GetPreparedReport(reportItems).ExportReportSilence(exportFileName, settings.ExportType);
			}

			DevExpress.XtraEditors.XtraMessageBox.Show("Отчеты успешно сформированы.");
		}

		private Services.Reporting.ReportingService GetPreparedReport(StationWorkerItem[] reportItems)
		{
			string moyo = GetMoyo();
			string station = GetStation();
			string oy = GetOy();

			return
				ServicesPresenter.ReportingSerivce
								 .AddParam("moyo", moyo)
								 .AddParam("station", station)
								 .AddParam("oy", oy)
								 .AddParam("__split", ((int) View.ReportSplit).ToString("d"))
								 .AddDataSource("reportItems", reportItems)
								 .LoadReport(ReportName);
		}

		/// <summary>
		/// Without splitting, the file is ReportName plus the extension in the export folder; with
		/// splitting, Msu 12 and school 345 give folder MSU_12 and file OO_345 with the extension.
		/// </summary>
		private string ConstructFileName(IEnumerable<StationWorkerItem> reportItems, IVerifyReportExportSettings settings)
		{
			string exportFileName;
			string exportExtention = GetExtention(settings.ExportType);

			if (!settings.SplitFiles)
			{
				exportFileName = string.Format("{0}.{1}",
				                               ReportName,
				                               exportExtention);
					
				return Path.Combine(settings.ExportPath, exportFileName);
			}

			// The group is never empty here, since GroupBy yields only non-empty groups. All
			// its items share one Msu, which names the folder.
			var firstItem = reportItems.First();

			string exportFolderName = string.Format("MSU_{0}", firstItem.Msu);
			string exportFolderFullName = Path.Combine(settings.ExportPath, exportFolderName);
			// CreateDirectory does nothing if the folder already exists, so all schools of one MSU
			// share a folder.
			Directory.CreateDirectory(exportFolderFullName);

			exportFileName = firstItem.SchoolCode != 0
				                 ? string.Format("OO_{0}.{1}",
				                                 firstItem.SchoolCode,
				                                 exportExtention)
				                 : string.Format("место работы не в школе.{0}",
				                                 exportExtention);

			return Path.Combine(exportFolderFullName, exportFileName);
		}
	}
}
