/*
 * Lists participants deleted as dropouts. It gives the three column captions, loads this region's
 * dropout-deleted participants, and fetches a single participant by id through ActiveRecord.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Common.Enums;
using RBD.Client.Common.Entity;
using Castle.ActiveRecord;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;

using RBD.Client.MVP;

using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP.DeletedObjects
{
    internal class DropoutParticipantPresenter : DeletedObjectsPresenter
    {
        public DropoutParticipantPresenter(Type form, SecureObjectType deltype) : base(form, deltype) { }

        #region abstract impl

        protected override string CodeColumnCaption
        {
            get { return "Код регистрации"; }
        }

        protected override string NameColumnCaption
        {
            get { return "Ф.И.О."; }
        }

        protected override string DataColumnCaption
        {
            get { return "Паспортные данные"; }
        }

        protected override IList<DeletedObjectEntity> GetData()
        {            
            // The region code comes from ServicesPresenter.Key, so that key must be set before
            // data loads. The DeleteType passed here matches the DeleteType property below.
            return RbdParticipants.FindDeletedObjects(ServicesPresenter.Key.RegionCode, DeleteType.Dropout);
        }

        protected override IDeletableItem GetItemById(Guid id)
        {
            // ActiveRecord lookup by primary key; the result is returned as IDeletableItem, which
            // RbdParticipants must implement.
            return ActiveRecordBase<RbdParticipants>.Find(id);
        }

        protected override void Delete()
        {
        }

        protected override DeleteType DeleteType
        {
            get { return DeleteType.Dropout; }
        }
        #endregion
    }
}
