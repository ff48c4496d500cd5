/*
 * Handles an import journal view by binding all journal entries and reacting to the check-all and
 * delete events. A delete marks each selected entry's file as deleted, clears the stored file, and
 * records the editor and the change time. It then clears the check-all flag and rebinds the list.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using RBD.Client.MVP;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Import.MVP
{
    public class ImportJournalPresenter : Presenter<IImportJournal, UserControl>
    {
        public ImportJournalPresenter(Type form)
            : base(form)
        {
            // The list is bound before the event handlers are attached.
            BindJournalList();
            View.OnJournalCheckAll += View_OnJournalCheckAll;
            View.OnDelete += View_OnDelete;
        }

        private void BindJournalList()
        {
            View.JouralList = ActiveRecordBase<ImportJournal>.FindAll();
        }

        private void View_OnDelete(object sender, System.EventArgs e)
        {
            // Set only when at least one entry actually changes, so the success message appears
            // only then.
            bool isFilesDelete = false;
            var deleteList = View.JournalSelections;

            var user = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;

            foreach (var id in deleteList)
            {
                var entity = ActiveRecordBase<ImportJournal>.Find(id);
                // Missing entries and entries already marked deleted are skipped, so repeating a
                // delete changes nothing.
                if (entity != null && !entity.IsFileDeleted)
                {
                    // Each entry is saved in its own transaction scope.
                    using (new TransactionScope())
                    {
                        if (!entity.IsFileDeleted) isFilesDelete = true;
                        entity.IsFileDeleted = true;
                        entity.ImportFile = null;
                        // Falls back to "undefined" when no user is resolved.
                        entity.EditorFIO = user != null ? user.UserName : "undefined";
                        entity.ImportFileChangeDate = ServicesPresenter.DateTimeService.Now;
                        entity.Save();
                    }
                }
            }
            View.IsAllJournalChecked = false;
            // Rereads all entries so the grid shows the updated deletion flags.
            BindJournalList();
            if (isFilesDelete) XtraMessageBox.Show("Файлы были успешно удалены и помечены в журнале, как удаленные");
        }


        private void View_OnJournalCheckAll(object sender, CustomEventArgs<bool> e)
        {
            View.IsAllJournalChecked = e.Argument;
        }
    }
}
