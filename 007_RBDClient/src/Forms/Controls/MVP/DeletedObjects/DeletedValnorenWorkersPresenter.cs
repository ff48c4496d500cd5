/*
 * Lists workers removed by a user delete in the current key's region. It gives the base
 * deleted-objects presenter its column captions, the deleted list and a lookup of an item by id,
 * and it hides the code column once the view loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Client.Common.Enums;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.DeletedObjects
{
    /// <summary>
    /// Удаленные сотрудники РЦОИ
    /// </summary>
    internal class DeletedValnorenWorkersPresenter : DeletedObjectsPresenter
    {
        public DeletedValnorenWorkersPresenter(Type form, SecureObjectType type)
            : base(form, type)
        {
            // This runs on every Load of the view, so the code column is hidden each time the list
            // is shown.
            View.Load += (a, b) => { View.CodeColumnVisible = false; };
        }

        protected override string NameColumnCaption
        {
            get
            {
                return "Ф.И.О.";
            }
        }

        protected override string DataColumnCaption
        {
            get
            {
                return "Паспортные данные";
            }
        }

        protected override IList<DeletedObjectEntity> GetData()
        {
            // Only deleted workers whose region matches the current key's region code are
            // returned.
            return RbdValnorenWorkers.FindDeletedObjects(ServicesPresenter.Key.RegionCode);
        }

        protected override DeleteType DeleteType
        {
            get { return DeleteType.UserDelete; }
        }

        protected override RBD.Client.Domain.Base.IDeletableItem GetItemById(Guid id)
        {
            return RbdValnorenWorkers.Find(id);
        }

        protected override void Delete()
        {
        }
    }
}
