/*
 * Abstract presenter for the list of deleted objects of one kind. Subclasses supply column
 * captions, the data, the delete type, lookup by id and final deletion. The constructor wires the
 * view's events: Load fills the captions and the list, Restore runs RestoreSelection, and Delete
 * removes the records and reloads. RestoreSelection restores every selected id in one transaction
 * scope and collects the failures. It reports their count and distinct reasons, then refreshes the
 * main tree and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.DeletedObjects
{
    /// <summary>
    /// Список удалённых объектов одного вида, заданный наследником: подписи столбцов, данные,
    /// вид удаления и поиск записи. Выбранные записи восстанавливаются через
    /// IDeletableItem.TryRestore; о невосстановленных сообщается с причиной.
    /// </summary>
    internal abstract class DeletedObjectsPresenter : RBD.Client.Forms.Controls.MVP.DeletedObjectsPresenter
    {
        /// <summary>
        /// deltype goes to the base presenter unchanged.
        /// </summary>
        protected DeletedObjectsPresenter(Type form, SecureObjectType deltype)
            : base(form, deltype)
        {
            // Captions and the list are read again on every Load.
            View.Load += (a, b) =>
            {
                View.CodeColumnCaption = CodeColumnCaption;
                View.NameColumnCaption = NameColumnCaption;
                View.DataColumnCaption = DataColumnCaption;
                View.DeletedObjectsList = GetData();
            };
            View.OnRestoreSelection += (a, b) => RestoreSelection();
            View.OnDelete += (a, b) =>
            {
                Delete();
                // The list is read again after Delete so the removed records disappear.
                View.DeletedObjectsList = GetData();
            };
        }

        /// <summary>
        /// Subclasses may override the code column caption; the default is shown here.
        /// </summary>
        protected virtual string CodeColumnCaption
        {
            get { return "Код"; }
        }

        protected abstract string NameColumnCaption { get; }

        protected abstract string DataColumnCaption { get; }

        /// <summary>
        /// Удалённые записи, показываемые в списке
        /// </summary>
        protected abstract IList<DeletedObjectEntity> GetData();

        /// <summary>
        /// Вид удаления, с которым восстанавливаются записи
        /// </summary>
        protected abstract DeleteType DeleteType { get; }

        protected abstract IDeletableItem GetItemById(Guid id);

        /// <summary>
        /// Окончательное удаление выбранных записей
        /// </summary>
        protected abstract void Delete();

        private void RestoreSelection()
        {
            var failed = new List<RestoredInfo>();
            // All restores of one call run inside a single TransactionScope.
            using (new TransactionScope())
            {
                foreach (var id in View.Selection)
                {
                    var item = GetItemById(id);
                    // Ids with no record are skipped and do not count as failures.
                    if (item == null) continue;
                    // One item may report several results; only those other than Ok are kept.
                    failed.AddRange(item.TryRestore(DeleteType).Where(x => x.RestoreResult != RestoreResult.Ok));
                }
            }

            if (failed.Count > 0)
            {
                // For example, three failures with two different reasons give a count of 3
                // followed by the two descriptions, each reason named once.
                View.ShowWarningMessage(string.Format("Не восстановлено записей: {0} ({1})", failed.Count,
                    string.Join(", ", failed.Select(x => x.RestoreResult.GetDescription()).Distinct().ToArray())));
            }

            // The main tree is cleared, updated and the list reread even when nothing was
            // restored.
            ServicesPresenter.MainTreeBuilder.Clear();
            ServicesPresenter.MessagesService.CallMainTreeUpdateAll();
            View.DeletedObjectsList = GetData();
        }
    }
}
