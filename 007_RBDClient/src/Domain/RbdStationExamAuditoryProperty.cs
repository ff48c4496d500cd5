using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Свойство отвода участника на станцию
    /// </summary>
    [ActiveRecord("rbd_StationExamAuditoryProps", Lazy = true)]
    public class RbdStationExamAuditoryProperty : BaseGuidCreateDate<RbdStationExamAuditoryProperty>
    {
        /// <summary>
        /// ID свойства
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationExamAuditoryPropertyID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// ID станции для сдачи экзамена
        /// </summary>
        [Property(NotNull = true)]
        public virtual Guid StationExamAuditoryId { get; set; }
        
        /// <summary>
        /// Тип свойства
        /// </summary>
        [Property(NotNull = true)]
        public virtual StationExamAuditoryPropertyType PropertyType { get; set; }
        
        /// <summary>
        /// Значение свойства
        /// </summary>
        [Property]
        public virtual string PropertyValue { get; set; }

        /// <summary>
        /// Дата
        /// </summary>
        [Property]
        public virtual DateTime? PropertyDate { get; set; }
        
        /// <summary>
        /// Признак удаления
        /// </summary>
        [Property("IsDeleted")]
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Parameterless constructor needed by ActiveRecord to materialise rows.
        /// </summary>
        public RbdStationExamAuditoryProperty()
        {
        }
    }
}
