using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Свойство экзамена участника
    /// </summary>
    [ActiveRecord("rbd_ParticipantsExamsProperties", Lazy = true)]
    public class RbdParticipantsExamsProperty : BaseGuidCreateDate<RbdParticipantsExamsProperty>
    {
        /// <summary>
        /// ID свойства
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ParticipantsExamsPropertyID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// ID экзамена участника
        /// </summary>
        [Property(NotNull = true)]
        public virtual Guid ParticipantsExamsId { get; set; }

        /// <summary>
        /// Тип свойства
        /// </summary>
        [Property(NotNull = true)]
        public virtual ParticipantsExamsPropertyType PropertyType { get; set; }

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
        public RbdParticipantsExamsProperty()
        {
        }
    }
}
