/*
 * Abstract base that adds audit timestamps to Guid-keyed ActiveRecord entities: two nullable
 * import dates plus required create and update dates, each stored through a mapped virtual
 * property backed by a private field.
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
        private DateTime? _importCreateDate;
        [Property]
        public virtual DateTime? ImportCreateDate { get => _importCreateDate; set => _importCreateDate = value; }

        private DateTime? _importUpdateDate;
        [Property]
        public virtual DateTime? ImportUpdateDate { get => _importUpdateDate; set => _importUpdateDate = value; }

        private DateTime _createDate;
        /// <summary>
        /// CreateDate is mapped NotNull and left out of UPDATE statements, so after the first
        /// insert any later change to it is not written back.
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get => _createDate; set => _createDate = value; }

        private DateTime _updateDate;
        [Property]
        public virtual DateTime UpdateDate { get => _updateDate; set => _updateDate = value; }
    }
}
