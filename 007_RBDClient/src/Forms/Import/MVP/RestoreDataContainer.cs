/*
 * Restore-data screen. The container owns one RestoreDataControl, and it builds a new one when the
 * old one is missing or disposed. Each load of the control reads the backup list from
 * RbdImportBackup. Deleting removes the ticked backups by ID, and restoring runs
 * IRestoreDataService on one backup. After either action the list is read again, so it shows the
 * current database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD;
using RBD.Client.Components;
using RBD.Client.Common;
using RBD.Client.Domain;
using RBD.Client.Forms;
using RBD.Client.Forms.Import;
using RBD.Client.Services.Restore;
using RBD.Common.EventArgs;

namespace CommonComponents.Utils
{
    /// <summary>
    /// Экран восстановления данных (узел RestoreData окна содержимого): один на приложение
    /// (синглтон контейнера), держит представление списка резервных копий (RbdImportBackup),
    /// удаляет отмеченные копии и восстанавливает данные из выбранной через IRestoreDataService.
    /// Представление, закрытое вместе с окном содержимого, создается заново.
    /// </summary>
    public class RestoreDataContainer
    {
        private RestoreDataControl _view;

        /// <summary>
        /// Представление списка копий; список читается из базы при каждом показе.
        /// </summary>
        public RestoreDataControl View
        {
            get
            {
                // Handlers are attached only to a newly created control, so each instance gets
                // them exactly once.
                if (_view == null || _view.IsDisposed)
                {
                    _view = new RestoreDataControl();
                    // The list is read on every Load of the control, not once when the view is
                    // created.
                    _view.Load += (s, e) => Bind();
                    _view.DeleteItem += View_DeleteItem;
                    _view.RestoreFromItem += View_RestoreFromItem;
                }
                return _view;
            }
        }

        private void Bind()
        {
            View.BackUpItems = new RbdBinding<TORNETOR.Client.Common.RestoreDataEntity>(RbdImportBackup.FindAllEntitys());
        }

        private void View_DeleteItem(object sender, CustomEventArgs<int[]> e)
        {
            // IDs with no matching backup are skipped.
            foreach (var id in e.Argument)
            {
                var backup = RbdImportBackup.TryFind(id);
                if (backup != null)
                    backup.Delete();
            }
            Bind();
        }

        /// <summary>
        /// Сообщения службы (ошибки) показываются по окончании; без них восстановление успешно.
        /// </summary>
        private void View_RestoreFromItem(object sender, CustomEventArgs<int> e)
        {
            // The service is resolved from the container for each restore.
            var service = WinsdorContainer.GetContainer.Resolve<IRestoreDataService>();
            var messages = new List<string>();
            // Messages the service raises during the restore are collected and shown together at
            // the end.
            EventHandler<CustomEventArgs<string>> onMessage = (s, m) => messages.Add(m.Argument);
            service.Message += onMessage;
            try
            {
                // The restore runs through WaitWindow.ExecuteSync with the view as owner. The
                // collected messages are read after it returns.
                WaitWindow.ExecuteSync(View, (s, a) =>
                {
                    try
                    {
                        service.Restore(e.Argument);
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged. Its text is added only when the service has sent
                        // no message, so the service's own messages take precedence.
                        Logger.GetLogger().Error("Восстановление данных", ex);
                        if (messages.Count == 0)
                            messages.Add(ex.Message);
                    }
                });
            }
            finally
            {
                // Unsubscribing in finally detaches this call's handler from the resolved service
                // even when the restore throws.
                service.Message -= onMessage;
            }
            // Any collected message means the restore is reported as an error. Only an empty list
            // counts as success.
            if (messages.Count > 0)
                XtraMessageBox.Show(View, string.Join(Environment.NewLine, messages.ToArray()), "Восстановление данных",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                XtraMessageBox.Show(View, "Данные восстановлены", "Восстановление данных",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Reread the list so it matches the data after the restore.
            Bind();
        }
    }
}
