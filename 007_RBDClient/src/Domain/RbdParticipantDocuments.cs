using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Attributes;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Documents attached to a participant. Lazy loading requires the members to be virtual.
    /// </summary>
    [ActiveRecord("rbd_ParticipantDocuments", Lazy = true)]
    public class RbdParticipantDocuments : BaseGuidCreateDate<RbdParticipantDocuments>
    {
        /// <summary>
        /// Идентификатор документа
        /// </summary>  
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ParticipantDocID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        /// <summary>
        /// Участник, к которому привязан документ
        /// </summary>
        [BelongsTo("ParticipantID", NotNull = true)]
        public virtual RbdParticipants Participant { get; set; }

        /// <summary>
        /// Тип документа
        /// </summary>
        [Property(Column = "DocumentTypeID", NotNull = true)]
        public virtual ParticipantDocumentType DocumentType { get; set; }

        /// <summary>
        /// Наименование документа
        /// </summary>
        [Property(Column = "DocumentName", NotNull = true)]
        public virtual string DocumentName { get; set; }

        /// <summary>
        /// Дополнительное описание документа
        /// </summary>
        [Property(Column = "DocumentDescription")]
        public virtual string DocumentDescription { get; set; }

        /// <summary>
        /// Документ "действует с"
        /// </summary>
        [Property(Column = "DateFrom")]
        public virtual DateTime? DateFrom { get; set; }

        /// <summary>
        /// Документ "действует до"
        /// </summary>
        [Property(Column = "DateTo")]
        public virtual DateTime? DateTo { get; set; }
    }
}
