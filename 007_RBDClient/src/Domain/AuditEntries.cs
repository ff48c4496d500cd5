namespace RBD.Client.Domain
{
    using System;
    using Castle.ActiveRecord;
    using NHibernate.Criterion;
    using RBD.Client.Domain.Base;
    using RBD.Common.Enums;

    /// <summary>
    /// Аудит системы.
    /// </summary>
    [ActiveRecord("usr_AuditEntries", Lazy = true)]
    public class AuditEntries : BaseGuidKey<AuditEntries>
    {
        /// <summary>
        /// Id в БД.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.UuidHex, Column = "EntryID", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Дата действия аудита.
        /// </summary>
        [Property(Column = "AuditDate", NotNull = true)]
        public virtual DateTime Date { get; set; }

        /// <summary>
        /// Id Пользователя.
        /// </summary>
        [Property(Column = "UserLogin", NotNull = true)]
        public virtual Guid UserLogin { get; set; }

        /// <summary>
        /// Действие.
        /// </summary>
        [Property(Column = "Action", NotNull = true)]
        public virtual AuditActionType Action { get; set; }

        /// <summary>
        /// Объект.
        /// </summary>
        [Property(Column = "Object", NotNull = true)]
        public virtual AuditObjectType Object { get; set; }

        /// <summary>
        /// Id объекта.
        /// </summary>
        [Property(Column = "ObjectId", NotNull = true)]
        public virtual Guid ObjectId { get; set; }

        /// <summary>
        /// Код объекта.
        /// </summary>
        [Property(Column = "ObjectCode")]
        public virtual int ObjectCode { get; set; }

        /// <summary>
        /// Атрибут.
        /// </summary>
        [Property(Column = "Attribute")]
        public virtual string Attribute { get; set; }

        /// <summary>
        /// Старое значение.
        /// </summary>
        [Property(Column = "OldVal")]
        public virtual string OldVal { get; set; }

        /// <summary>
        /// Новое значение.
        /// </summary>
        [Property(Column = "NewVal")]
        public virtual string NewVal { get; set; }
    }
}
