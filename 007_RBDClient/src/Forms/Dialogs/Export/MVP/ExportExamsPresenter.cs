/*
 * Presenter for choosing which exams to export. It loads grouped exam rows behind a wait window,
 * binds them to the view with columns set for the receiver, shows the dialog, and then exposes the
 * view's selected and unselected exam lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.Export;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public class ExportExamsPresenter : Presenter<IExportExams, Form>
    {
        public ExportExamsPresenter(Type form)
            : base(form)
        {
        }

        public IList<int> SelectedExams { get { return View.SelectedExams; } }

        public IList<int> UnselectedExams { get { return View.UnselectedExams; } }

        public DialogResult ShowDialog(IEnumerable<IExportObjectId> items, HashSet<int> selectedExams, MainTreeType reciever)
        {
            List<ExportExamsEntity> source = null;

            // The delegate fills source through the wait window. The columns and binding below use
            // source only after ShowDialog(w) has returned.
            EventHandler eh = delegate { source = RbdSchools.GetGrouppedExportExams(items, selectedExams, reciever); };

            WaitWindow w = new WaitWindow();
            w.Add(WaitWindow.CallDelegateMethod.Asynh, eh);

            ShowDialog(w);

            View.PrepareColumns(reciever);
            View.BindExportExams(source);
            return CurrentView.ShowDialog();
        }

    }
}
