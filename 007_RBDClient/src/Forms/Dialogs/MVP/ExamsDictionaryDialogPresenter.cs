/*
 * Presents a dictionary dialog that lists exams by subject, wave and date, and turns a chosen exam
 * id into readable text. The constructor subscribes View_Load to the view's Load event. On load,
 * the column captions are set and every DatExams record is mapped to one ExamsDictionaryEntry row.
 * When the user selects, View_OnSelect looks the first id up again and builds SelectedName from
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// One grid row. Its property names match the column keys given to PopulateColumns, and Choose
    /// is left at false by this presenter.
    /// </summary>
    public class ExamsDictionaryEntry
    {
        public int Id { get; set; }
        public bool Choose { get; set; }
        public string SubjectName { get; set; }
        public string WaveName { get; set; }
        public string ExamDate { get; set; }
    };
    public class ExamsDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        public ExamsDictionaryDialogPresenter(Type form)
            : base(form, false)
        {
            View.Load += View_Load;
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            base.View_OnSelect(sender, e);
            // The name is cleared first, so an empty argument or an unknown id leaves it empty.
            SelectedName = string.Empty;
            if (e.Argument.Length > 0)
            {
                // Only the first argument is read, and it must be a boxed int or the cast throws.
                int selectedId = (int)e.Argument[0];
                DatExams selected = DatExams.Find(selectedId);
                if (selected != null)
                {
                    // Joins subject, wave and date with ", ", for example "Math, Main, 01.06".
                    SelectedName = selected.SubjectCode.SubjectName + ", " + selected.WaveObjectCode.WaveName + ", " + selected.ExamDate;
                }
            }
        }

        protected void View_Load(object sender, EventArgs e)
        {
            var cols = new Dictionary<string, string>
                    {
                        {"Id", "Код"},
                        {"SubjectName", "Предмет"},
                        {"WaveName", "Этап"},
                        {"ExamDate", "Дата экзамена"},
                    };
            View.PopulateColumns(cols);
            var exams = DatExams.FindAll();
            var res =
                exams.Select(
                    c =>
                    new ExamsDictionaryEntry
                        {
                            Id = c.ExamGlobalID,
                            SubjectName = c.SubjectCode.SubjectName,
                            WaveName = c.WaveObjectCode.WaveName,
                            ExamDate = c.ExamDate,
                        });
            View.SetSource(res);
        }
    }
}
