/*
 * Presents a dialog that pairs waves with exam dates. On load, it shows the rows from
 * DatExams.FindWaveDateAll as they are returned. On selection, it passes the view's whole
 * ObjectsList to the base handler and builds SelectedName from the first object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.MVP
{
    public class WaveDateDictionaryDialogPresenter : BaseDictionaryDialogPresenter<ICommonDictionaryDialog>
    {
        public WaveDateDictionaryDialogPresenter(Type form)
            : base(form, false)
        {
            View.Load += View_Load;
        }

        public override void View_OnSelect(object sender, CustomEventArgs<object[]> e)
        {
            // The base handler gets every object in View.ObjectsList instead of e.Argument.
            // e.Argument is used only to test whether anything was chosen.
            base.View_OnSelect(sender, new CustomEventArgs<object[]>(View.ObjectsList.ToArray() as object[]));
            SelectedName = string.Empty;
            if (e.Argument.Count() > 0)
            {
                // The first object must be a WaveDateEntity, or the as cast gives null. ExamDate
                // is converted with Convert.ToDateTime and printed as a long date in the current
                // culture.
                SelectedName = (View.ObjectsList.First() as Common.Entity.WaveDateEntity).WaveName + ", " +
                               Convert.ToDateTime((View.ObjectsList.First() as Common.Entity.WaveDateEntity).ExamDate).ToLongDateString();
            }
        }

        protected void View_Load(object sender, EventArgs e)
        {
            var cols = new Dictionary<string, string>
                    {
                        {"Id", "Код этапа"},
                        {"WaveName", "Название этапа"},
                        {"ExamDate", "Дата экзамена"},
                    };
            View.PopulateColumns(cols);
            var exams = DatExams.FindWaveDateAll();
            View.SetSource(exams);
        }
    }
}
