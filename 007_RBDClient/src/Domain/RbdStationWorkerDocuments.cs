/*
 * Maps one document record of a station worker to the rbd_StationWorkerDocuments table through
 * Castle ActiveRecord, with lazy loading enabled for the class. Each record must belong to a
 * worker and carry a type and a name, while the description and the validity dates are optional.
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using Castle.ActiveRecord;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_StationWorkerDocuments", Lazy = true)]
    public class RbdStationWorkerDocuments : BaseGuidCreateDate<RbdStationWorkerDocuments>
    {
        /// <summary>
        /// The Assigned generator means application code sets the Id before saving; the database
        /// does not generate it.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationWorkerDocID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("StationWorkerID", NotNull = true)]
        public virtual RbdStationWorkers Worker { get; set; }

        [Property(Column = "DocumentTypeID" ,NotNull = true)]
        public virtual WorkerDocumentType DocumentType { get; set; }

        [Property(Column = "DocumentName", NotNull = true)]
        public virtual string DocumentName { get; set; }

        [Property(Column = "DocumentDescription" )]
        public virtual string DocumentDescription { get; set; }

        [Property(Column = "DateFrom")]
        public virtual DateTime? DateFrom { get; set; }

        [Property(Column = "DateTo")]
        public virtual DateTime? DateTo { get; set; }
    }
}
