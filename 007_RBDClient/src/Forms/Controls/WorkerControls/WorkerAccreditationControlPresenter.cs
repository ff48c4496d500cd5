/*
 * Links the worker accreditation view to a government lookup. Choosing a government in the
 * dictionary dialog stores its id and loads its name from the database. Editing the free-text
 * accreditation clears that choice and copies the typed text into the custom name.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Criterion;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Forms.Dialogs.MVP;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.WorkerControls
{
    public class WorkerAccreditationControlPresenter : Presenter<IWorkerAccreditation, UserControl>
    {
        public WorkerAccreditationControlPresenter(IWorkerAccreditation control)
            : base(control)
        {
            // Both handlers are attached once here, so the view must already exist when the
            // presenter is built.
            View.OnGovernmentSelect += View_OnGovernmentSelect;
            View.OnAccreditationAnotherChange += View_OnAccreditationAnotherChange;
        }

        private void View_OnAccreditationAnotherChange(object sender, EventArgs e)
        {
            // Clearing the id and name here means a typed accreditation and a chosen government
            // are never kept together.
            View.GovernmentId = null;
            View.AccreditationName = string.Empty;
            View.CustomAccreditationName = View.AccreditationAnother;
        }

        /// <summary>
        /// Public so callers can refresh the name after setting GovernmentId themselves; with no
        /// id, the current name stays as it is.
        /// </summary>
        public void FillAccreditationName()
        {
            RbdGovernments governments;
            if (View.GovernmentId.HasValue)
            {
                governments = RbdGovernments.Find(View.GovernmentId.Value);
                View.AccreditationName = governments.GovernmentName;
            }
        }

        private void View_OnGovernmentSelect(object sender, EventArgs e)
        {
            GovernmentsDictionaryDialogPresenter presenter = new GovernmentsDictionaryDialogPresenter(typeof(CommonDictionaryDialog), ServicesPresenter.Key.RegionCode, null)
            {
                View = { AllowMultiselect = false, FormTitle = "Справочник МСУ" },
                CurrentView = { Visible = false }
            };
            // Cancelling or closing the dialog leaves the id and name unchanged.
            if (presenter.CurrentView.ShowDialog(CurrentView) != DialogResult.OK) return;
            if (presenter.Selections.Count > 0)
            {
                // Only the first selection is read, since the dialog is set to single select; the
                // cast expects each selection to be a Guid.
                Guid id = (Guid)presenter.Selections[0];
                View.GovernmentId = id;
                FillAccreditationName();
            }
            else
            {
                // Pressing OK with nothing selected clears any earlier choice.
                View.GovernmentId = null;
                View.AccreditationName = string.Empty;
            }
        }
    }
}
