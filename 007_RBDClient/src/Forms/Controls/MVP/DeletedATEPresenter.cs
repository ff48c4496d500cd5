/*
 * Backs the list of deleted administrative areas for the current region: it loads them when the
 * view opens, restores the selected ones unless their name or code clashes, and removes selected
 * ones. After each action it reloads the list. Restoring also clears and rebuilds the main tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    class DeletedATEPresenter : DeletedObjectsPresenter
    {

        public DeletedATEPresenter(Type form, SecureObjectType type)
            : base(form, type)
        {

            View.Load += (a, b) =>
            {
                View.DeletedObjectsList = RbdAreas.FindDeletedObjects(ServicesPresenter.Key.RegionCode);
            };

            View.OnRestoreSelection += (a, b) =>
            {
                // Set when any selected record is skipped, so one warning is shown after the loop
                // rather than one per record.
                bool found = false;
                using (new TransactionScope())
                {
                    View.Selection.ForEach(id =>
                    {
                        RbdAreas rec = RbdAreas.Find(id);
                        // A record is left deleted when Exists, given its name or its code, the
                        // region and its own id, returns true; only the other records get
                        // TryRestore.
                        if (RbdAreas.Exists(rec.AreaName, ServicesPresenter.Key.RegionCode, rec.Id) ||
                            RbdAreas.Exists(rec.AreaCode, ServicesPresenter.Key.RegionCode, rec.Id))
                            found = true;
                        else
                            rec.TryRestore(DeleteType.SystemDelete);
                    });
                }

                if (found)
                    XtraMessageBox.Show(CurrentView, "Некоторые АТЕ не восстановлены так как у них не уникальный код или наименование");
                View.DeletedObjectsList = RbdAreas.FindDeletedObjects(ServicesPresenter.Key.RegionCode);
                ServicesPresenter.MainTreeBuilder.Clear();
                ServicesPresenter.MessagesService.CallMainTreeUpdateAll();

            };

            View.OnDelete += (a, b) =>
            {
                using (new TransactionScope())
                {
                    View.Selection.ForEach((id) => RbdAreas.Remove(id, DeleteType.SystemDelete));
                }
                View.DeletedObjectsList = RbdAreas.FindDeletedObjects(ServicesPresenter.Key.RegionCode);
            };
        }
    }
}
