/*
 * ActiveRecord entity for orl_AuditoriumInBunch, linking one auditorium to one bunch and recording
 * the exam form that the auditorium is bound to inside that bunch. Both references are NotNull, so
 * a row is only valid with a bunch and an auditorium set.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using System;
using System.ComponentModel;

namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// This is the owning side of OrlAuditoriumBunch.AuditoriumInBunch, so setting AuditoriumBunch
    /// here is what places the row in a bunch.
    /// </summary>
    [ActiveRecord("orl_AuditoriumInBunch")]
    [Description("Аудиторий в группе")]
    public class OrlAuditoriumInBunch : BaseGuidCreateDate<OrlAuditoriumInBunch>
    {
        /// <summary>
        /// Первичный ключ.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb,
            Column = "AuditoriumInBunchID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Группа аудиторий.
        /// </summary>
        [BelongsTo("AuditoriumBunchID", NotNull = true)]
        [Description("Группа аудиторий")]
        public virtual OrlAuditoriumBunch AuditoriumBunch { get; set; }

        /// <summary>
        /// Аудитория 
        /// </summary>
        [BelongsTo("AuditoriumID", NotNull = true)]
        [Description("Аудитория")]
        public virtual RbdAuditoriums Auditorium { get; set; }

        /// <summary>
        /// Тип аудитории в группе
        /// </summary>
        [Property(Column = "ExamForm", NotNull = true)]
        [Description("Тип аудитории в группе")]
        public virtual ExamForm ExamForm{ get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        public OrlAuditoriumInBunch()
        {
        }
    }
}
