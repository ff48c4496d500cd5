/*
 * Presenter for an export journal view: it fills the view's list with every journal entry and
 * handles the view's check-all and delete events. Delete works through the selected entry ids,
 * marks each entry's file as deleted, clears the file, records the editor and time, and saves it.
 * It then clears the check-all flag and reloads the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Interfaces;

using Castle.ActiveRecord;

using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    public class ExportJournalPresenter : Presenter<IExportJournal, UserControl>
    {
        public ExportJournalPresenter(Type form) : base(form)
        {
            this.BindJournalList();

            this.View.OnJournalCheckAll += View_OnJournalCheckAll;
            this.View.OnDelete += View_OnDelete;
		}

		private void BindJournalList()
		{
			View.JouralList = ExportJournal.FindAll();
		}

        /// <summary>
        /// Удаление файлов из выбранных документов
        /// </summary>
        private void View_OnDelete(object sender, EventArgs e)
        {
            bool isDataDeleted = false;

            List<int> journalIds = this.View.JournalSelections;

            // A missing user is recorded as "undefined" rather than failing.
            var currentUser = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;

            ExportJournal document;

            foreach (int id in journalIds)
            {
                document = ExportJournal.Find(id);
                if (document != null)
                {
                    // Entries already marked deleted are skipped, so their editor and date are
                    // kept.
                    if (document.IsFileDeleted == false)
                    {
                        // Each entry is saved in its own transaction scope.
                        using (new TransactionScope())
                        {
                            if (document.IsFileDeleted == false)
                                isDataDeleted = true;

                            document.IsFileDeleted = true;

                            document.ExportFile = null;
                            document.EditorFIO = currentUser != null ? currentUser.UserName : "undefined";
                            document.ExportFileChangeDate = ServicesPresenter.DateTimeService.Now;
                            document.Save();
                        }
                    }
                }
            }
            
            this.View.IsAllJournalChecked = false;

            // Reloads from the store so the view shows the new deleted flags.
            this.BindJournalList();

            // An empty selection, or one where every entry was already deleted, shows no message.
            if (isDataDeleted)
                XtraMessageBox.Show("Файлы были успешно удалены и помечены в журнале, как удаленные");
        }

        //Выделить все журнал
        private void View_OnJournalCheckAll(object sender, CustomEventArgs<bool> e)
        {
            View.IsAllJournalChecked = e.Argument;
        }
    }
}
