/*
 * Lets the user pick a wave and an exam date, then lists either governments or schools with their
 * registered counts, and writes one serialized code-range file per chosen row. Load fills the wave
 * list from test type 9 exams and shows available and used code numbers. A wave change refills the
 * exam dates. A date change reloads the list for the current tab and nulls the other, so a later
 * tab switch reloads it lazily. Export checks the selection, the folder and the capacity, asks for
 * confirmation, then creates and writes a range per row and refreshes counts and the visible list.
 */
#region

using TORNETOR.Client.Dto;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Dialogs.Export.Queries;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.MVP;
using RBD.Client.Services.CodeRanges;
using RBD.Common.Extensions;
using RBD.Common.Interfaces;

#endregion

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
	internal class ExportBlankCodePresenter : Presenter<IExportBlankCodesView, UserControl>
	{
		/// <summary>
		/// Each handler reads its input from View properties, not from the event args.
		/// </summary>
		public ExportBlankCodePresenter(Type form)
			: base(form)
		{
			View.Load += View_Load;
			View.OnWaveChanged += View_OnWaveChanged;
			View.OnExamDateChanged += View_OnExamDateChanged;
			View.OnSelectedPageChanged += View_OnSelectedPageChanged;
			View.OnExport += View_OnExport;
		}
		
		private void View_OnExport(object sender, EventArgs e)
		{
			// Rows count only when they are both ticked and have a positive BlankCodeCount. A row
			// with RegisteredCount 0 gets BlankCodeCount 0 in LoadData and is skipped without a
			// message.
			var entities = (View.SelectedPage == ExportBlankTabPage.Governments ? View.Governments : View.Schools)
				.Where(x => x.Choose)
				.Where(x => x.BlankCodeCount > 0)
				.ToArray();

			if (!entities.Any())
			{
				View.ShowWarningMessage("Не выбрано записей для экспорта номеров работ");
				return;
			}

			if (string.IsNullOrEmpty(View.ExportPath) || !new DirectoryInfo(View.ExportPath).Exists)
			{
				View.ShowWarningMessage("Путь задан некорректно");
				return;
			}

			// The total is checked against the AvailableNumberCount set by the last
			// LoadBlankNumberVolumes. For example, rows needing 11 and 22 codes total 33 and are
			// rejected when only 30 are available.
			var blankCodeCount = entities.Sum(x => x.BlankCodeCount);
			if (blankCodeCount > View.AvailableNumberCount)
			{
				View.ShowWarningMessage("Недостаточно свободных номеров работ для экспорта");
				return;
			}

			if (!View.ShowConfirmYesNoMessage(string.Format("Будет сформировано {0} файлов, количество доступных кодов уменьшится на {1} и составит {2}. Продолжить?",
				entities.Length, blankCodeCount, View.AvailableNumberCount - blankCodeCount), "Подтверждение"))
				return;

			var rangeService = new CodeRangeValnorenService();

			foreach (var entity in entities)
			{
				var codeRange = View.SelectedPage == ExportBlankTabPage.Governments
					? rangeService.CreateRangeForGovernment(entity.Id, entity.BlankCodeCount)
					: rangeService.CreateRangeForSchool(entity.Id, entity.BlankCodeCount);

				var dtoData = codeRange.ToDto();

				// Region code is padded to two digits and entity code to three. School names also
				// carry the government code and a six-digit school code. For example, region 5 and
				// government 7 give a name starting "05_MCY_007_CodesInterview_".
				var fileName = View.SelectedPage == ExportBlankTabPage.Governments
					? string.Format("{0:00}_MCY_{1:000}_CodesInterview_{2:dd.MM.yyyy}.dat",
						ServicesPresenter.Key.RegionCode, entity.Code, ServicesPresenter.DateTimeService.Now)
					: string.Format("{0:00}_MCY_{1:000}_OO_{2:000000}_CodesInterview_{3:dd.MM.yyyy}.dat",
						ServicesPresenter.Key.RegionCode, entity.GovernmentCode, entity.Code, ServicesPresenter.DateTimeService.Now);

				// Each file holds a one-element array, the array shape the import presenter
				// deserializes as CodeRangesDto[].
				ServicesPresenter.SerializerService.Serialize(Path.Combine(View.ExportPath, fileName), new[] { dtoData });
			}

			// Volumes are re-read after export and only the visible tab is reloaded; the other tab
			// keeps its earlier data until reloaded.
			LoadBlankNumberVolumes();

			if (View.SelectedPage == ExportBlankTabPage.Governments)
				View.Governments = LoadData(new ExportBlankGovernmentQuery());

			if (View.SelectedPage == ExportBlankTabPage.Schools)
				View.Schools = LoadData(new ExportBlankSchoolQuery());

			View.ShowInfoMessage("Экпорт завершен.");
		}
		
		private void View_Load(object sender, EventArgs e)
		{
			View.Waves = DatExams.FindAll(x => x.TestTypeCode == 9)
				.Select(x => x.WaveObjectCode)
				.Distinct()
				.OrderBy(x => x.Code)
				.ToNameEntity(x => x.Code, x => x.WaveName);

			LoadBlankNumberVolumes();
		}

		/// <summary>
		/// Available numbers are total minus used, for example 1000 total and 250 used give 750.
		/// Both are zero when the query returns no row.
		/// </summary>
		private void LoadBlankNumberVolumes()
		{
			ExportBlankRangeVolumes rangeVolumes = new ExportBlankRangeVolumesQuery().ExecuteScalar();

			if (rangeVolumes != null)
			{
				View.AvailableNumberCount = rangeVolumes.TotalNumberCount - rangeVolumes.UsedNumberCount;
				View.UsedNumberCount = rangeVolumes.UsedNumberCount;
			}
			else
			{
				View.AvailableNumberCount = 0;
				View.UsedNumberCount = 0;
			}
		}
		
		private void View_OnSelectedPageChanged(object sender, EventArgs e)
		{
			if (View.SelectedPage == ExportBlankTabPage.Governments && View.Governments == null)
				View.Governments = LoadData(new ExportBlankGovernmentQuery());

			if (View.SelectedPage == ExportBlankTabPage.Schools && View.Schools == null)
				View.Schools = LoadData(new ExportBlankSchoolQuery());
		}

		private void View_OnExamDateChanged(object sender, EventArgs e)
		{
			if (View.SelectedPage == ExportBlankTabPage.Governments)
			{
				View.Governments = LoadData(new ExportBlankGovernmentQuery());
				View.Schools = null;
			}
			else
			{
				View.Governments = null;
				View.Schools = LoadData(new ExportBlankSchoolQuery());
			}
		}

		/// <summary>
		/// Returns an empty array when no wave is selected or no exam matches the wave and date.
		/// Otherwise the query runs with that exam's ExamGlobalID.
		/// </summary>
		private ExportBlankCodeEntity[] LoadData(IExportBlankQuery query)
		{
			if (View.SelectedWave == null)
				return new ExportBlankCodeEntity[0];

			var exam = DatExams.FindExam(20, View.SelectedWave.Value, View.SelectedExamDate);

			if (exam == null)
				return new ExportBlankCodeEntity[0];

			query.ExamGlobalId = exam.ExamGlobalID;

			var data = query.Execute();

			foreach (var entity in data)
				entity.BlankCodeCount = (int) Math.Ceiling(entity.RegisteredCount*1.1);

			return data;
		}

		private void View_OnWaveChanged(object sender, EventArgs e)
		{
			// The date list is cleared first, so clearing the wave never leaves stale dates.
			View.ExamDates = new List<INameEntity<string>>();

			if (View.SelectedWave == null)
				return;

			var dates = DatExams.FindDates(c => c.TestTypeCode == 9 && c.WaveCode == View.SelectedWave);

			foreach (var date in dates)
			{
				// Entries with a null ID keep their name; the others get the short date text
				// parsed from the ID.
				if(date.ID == null)
					continue;

				date.Name = Convert.ToDateTime(date.ID).ToShortDate();
			}
			View.ExamDates = dates;
		}
	}

	public class ExportBlankCodeEntity : IChooseExtension
	{
		public bool Choose { get; set; }
		public Guid Id { get; set; }
		public int Code { get; set; }
		public int GovernmentCode { get; set; }
		public string Name { get; set; }
		public int ParticipantCount { get; set; }
		public int RegisteredCount { get; set; }
		public long BlankCodeExportedCount { get; set; }
		public int BlankCodeCount { get; set; }
	}
}
