/*
 * Fills a dictionary view with exams once the view loads, showing code, date, subject name and
 * stage name. The subject and stage names are read through each exam's related objects, so both
 * must be set. The projected property names take the last member name, which matches the column
 * keys.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Dictionaries.MVP
{
	public class ExamsDictionaryControlPresenter : DictionaryControlPresenterBase
	{
        public ExamsDictionaryControlPresenter(Type form): base(form)
		{
            View.Load += new EventHandler(View_Load);
		}

		protected void View_Load(object sender, EventArgs e)
		{
			var columns = new Dictionary<string, string>();
			columns.Add("ExamGlobalID", "Код");
			columns.Add("ExamDateParsed", "Дата");
			columns.Add("SubjectName", "Предмет");
			columns.Add("WaveName", "Этап");

			View.PopulateColumns(columns);

			var all = DatExams.FindAll();
			var allFiltered = all.Select(c => new
				{
					c.ExamGlobalID,
					c.ExamDateParsed,
					c.SubjectCode.SubjectName,
					c.WaveObjectCode.WaveName
				});

			View.SetSource(allFiltered.ToArray());
		}
	}
}
