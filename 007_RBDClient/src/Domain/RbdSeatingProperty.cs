using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Класс "Свойства рассадки"
    /// </summary>
    [ActiveRecord("rbd_SeatingProperty", Lazy = true)]
    public class RbdSeatingProperty : BaseGuidCreateDate<RbdSeatingProperty>
    {
        /// <summary>
        /// Свойство. Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, Column = "SeatingId", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Свойство. Помещение пункта с местами на экзамен с которым связаны места проведения
        /// </summary>
        [BelongsTo("PExamPlacesOnStationID", NotNull = true)]
        public virtual RbdParticipantsExamPlacesOnStation PExamPlacesOnStationID { get; set; }

        /// <summary>
        /// Свойство. Номер бланка регистрации
        /// </summary>
        [Property]
        public virtual int RegistrationCode { get; set; }
    }
}
