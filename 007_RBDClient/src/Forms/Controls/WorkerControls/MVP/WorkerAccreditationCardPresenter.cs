/*
 * Loads a worker's accreditations into tabs of the card view and writes the shown one to the
 * database on Save or Delete. The constructor finds the worker and adds a tab per stored
 * accreditation through AddItem, which also attaches a control presenter to each; it then wires
 * the view's buttons. Save validates the current tab, builds a store record and inserts or updates
 * it inside one transaction scope. Delete asks for confirmation, removes any stored row and drops
 * the tab.
 */
using System;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Entity.StationEntities;
using RBD.Client.Domain;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.WorkerControls.MVP
{
    /// <summary>
    /// Аккредитации работника ППЭ (rbd_StationWorkersAccreditation): вкладка на каждую; «Сохранить» и
    /// «Удалить» — для показанной, сразу в базу.
    /// </summary>
    public class WorkerAccreditationCardPresenter : Presenter<IWorkerAccreditationCard, Form>
    {
        /// <summary>
        /// Owner of the accreditations saved here; ToStoreEntity receives it on each Save.
        /// </summary>
        private readonly RbdStationWorkers worker;

        public WorkerAccreditationCardPresenter(Type form, Guid workerId)
            : base(form)
        {
            worker = RbdStationWorkers.Find(workerId);
            foreach (var accreditation in RbdStationWorkersAccreditation.FindByWorker(worker))
            {
                Fill(AddItem(accreditation.DocumentNumber), accreditation.ToEntity());
            }
            View.OnAdd += (s, e) => View.SelectPage(AddItem("Новая аккредитация"));
            View.OnSave += (s, e) => Save(View.CurrentItem);
            View.OnDelete += (s, e) => Delete(View.CurrentItem);
            View.OnCancel += (s, e) => CurrentView.Close();
        }

        private IWorkerAccreditation AddItem(string caption)
        {
            var item = View.AddItem(caption);
            // The control presenter is attached before the item is filled, so whatever handlers it
            // attaches already react to the values Fill sets.
            new WorkerAccreditationControlPresenter(item);
            return item;
        }

        private static void Fill(IWorkerAccreditation item, WorkerAccreditationEntity entity)
        {
            // «Другое» первым: его смена очищает МСУ и название.
            item.AccreditationAnother = entity.AccreditationAnother;
            item.CustomAccreditationName = entity.AccreditationAnother;
            item.Id = entity.Id;
            item.GovernmentId = entity.GovernmentId;
            item.AccreditationName = entity.AccreditationName;
            item.DocumentNumber = entity.DocumentNumber;
            item.IsFamily = entity.IsFamily;
            item.DateFrom = entity.DateFrom;
            item.DateTo = entity.DateTo;
        }

        private void Save(IWorkerAccreditation item)
        {
            if (item == null) return;
            var messages = new MessageList();
            // Issuer rule: with «Другое» checked a typed name is required, otherwise a chosen МСУ
            // id. All failures are gathered and shown in one warning, and nothing is saved.
            if (item.AccreditationAnother ? string.IsNullOrEmpty(item.AccreditationName) : !item.GovernmentId.HasValue)
                messages.Add("Не указано, кем выдана аккредитация");
            // The duplicate check runs only for a non-empty number and is given the item's own id
            // as well as the number.
            if (string.IsNullOrEmpty(item.DocumentNumber))
                messages.Add("Не указан номер удостоверения");
            else if (RbdStationWorkersAccreditation.ExistsByNumber(item.DocumentNumber, item.Id))
                messages.Add("Аккредитация с таким номером удостоверения уже есть");
            if (!item.DateFrom.HasValue)
                messages.Add("Не указана дата начала действия");
            if (messages.HasMessages)
            {
                XtraMessageBox.Show(CurrentView, messages.ToString(), "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An empty id marks a tab never saved; a fresh id is made for the insert.
            var record = new WorkerAccreditationEntity
                {
                    Id = item.Id == Guid.Empty ? Guid.NewGuid() : item.Id,
                    GovernmentId = item.GovernmentId,
                    AccreditationName = item.AccreditationName,
                    AccreditationAnother = item.AccreditationAnother,
                    IsFamily = item.IsFamily,
                    DocumentNumber = item.DocumentNumber,
                    DateFrom = item.DateFrom,
                    DateTo = item.DateTo
                }.ToStoreEntity(worker);
            using (new TransactionScope())
            {
                if (item.Id == Guid.Empty)
                {
                    record.CreateAndFlush();
                }
                else
                {
                    // For a saved tab the stored row is loaded and its fields are overwritten from
                    // the new record, which itself is not saved.
                    var stored = RbdStationWorkersAccreditation.Find(item.Id);
                    stored.Government = record.Government;
                    stored.NotGovernmentAccreditation = record.NotGovernmentAccreditation;
                    stored.DocumentNumber = record.DocumentNumber;
                    stored.IsFamily = record.IsFamily;
                    stored.DateFrom = record.DateFrom;
                    stored.DateTo = record.DateTo;
                    stored.SaveAndFlush();
                }
            }
            // The tab keeps the id, so the next Save on it takes the update branch and Delete
            // removes the stored row.
            item.Id = record.Id;
        }

        private void Delete(IWorkerAccreditation item)
        {
            if (item == null || XtraMessageBox.Show(CurrentView, "Удалить аккредитацию?", "Подтверждение удаления", MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            // A tab that was never saved has no row, so only its page is removed.
            if (item.Id != Guid.Empty)
                RbdStationWorkersAccreditation.Find(item.Id).DeleteAndFlush();
            View.DeletePage();
        }
    }
}
