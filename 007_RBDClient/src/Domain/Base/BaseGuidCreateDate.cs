/*
 * Abstract base that adds audit timestamps to Guid-keyed ActiveRecord entities and exposes them
 * through IAuditInformation. Each property only reads and writes its own backing field, so the
 * values are whatever the caller or the mapping sets.
 */
using System;
using Castle.ActiveRecord;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain.Base
{
    /// <summary>
    /// Базовый класс для сущностей с Guid ключом и Датой создания.    
    /// </summary>
    public abstract class BaseGuidCreateDate<T> : BaseGuidKey<T>, IAuditInformation
    {
        private DateTime? cpn;
        [Property]
        public virtual DateTime? ImportCreateDate { get => cpn; set => cpn = value; }

        private DateTime? cpo;
        [Property]
        public virtual DateTime? ImportUpdateDate { get => cpo; set => cpo = value; }

        private DateTime cpp;
        /// <summary>
        /// Required, and left out of UPDATE statements, so the value stored at insert stays in the
        /// table.
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get => cpp; set => cpp = value; }

        private DateTime cpq;
        [Property]
        public virtual DateTime UpdateDate { get => cpq; set => cpq = value; }
    }
}
