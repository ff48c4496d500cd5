using System;
using System.Collections.Generic;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    /// <summary>
    /// Takes rooms and subject codes and returns the subset of rooms allowed for those subjects.
    /// </summary>
    public delegate IEnumerable<RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity> AuditoriumFilter(
        IEnumerable<RBD.Client.Domain.Stations.Entities.StationAuditoriumEntity> auditoriums, IEnumerable<Int32> subjectCodes);

    /// <summary>
    /// компонент рассадки на места, который может рассаживать голосовое сопровождение (английский, немецкий, французский и испанский) 
    /// </summary>
    public interface IPreparaionSeatManager
    {

        /// <summary>
        /// Seats the given voice-accompaniment places into the rooms identified by these room-exam
        /// ids.
        /// </summary>
        void Seat(ICollection<PlaceAppointEntity> voicePlaces, Int32[] auditoriumExamIds);
    }


    /// <summary>
    /// Parameters shared by standard and voice seating. The Int32 setters report counts of
    /// candidates left unseated back to the view.
    /// </summary>
    public interface IStandardAndVoiceControlSeatParameters
    {
        /// <summary>
        /// Использовать неназначенные аудитории
        /// </summary>
        Boolean UseNotAppointedAuditory { get; }
        /// <summary>Без записи о допуске, установить</summary>
        Int32 NotHaveGiaAllowed { set; }
        /// <summary>Нет личного дела, установить</summary>
        Int32 NotHaveDecision { set; }
    }

    /// <summary>
    /// Venue plus subject codes for the exam date being seated.
    /// </summary>
    public interface IStationDateContext
    {
        RBD.Client.Domain.Queryes.Entities.StationEntity Station { get; }

        IEnumerable<Int32> SubjectCodes { get; }
    }

    /// <summary>
    /// Options for standard seating. The get members are user input; the set-only Int32 members
    /// report results back.
    /// </summary>
    public interface ISeatParameters
    {
        /// <summary>
        /// Порядок заполнения аудиторий
        /// </summary>
        AuditoriumFillOrder? AuditoriumFillOrder { get; }

        /// <summary>
        /// Спец-участники только в спец-аудиториях строго
        /// </summary>
        Boolean SpecialParticipantsInSpecialAuditoriumsStrictly { get; }

        /// <summary>
        /// Допускать обычных участников в спец-аудитории
        /// </summary>
        Boolean AllowOrdinarParticipantsInSpecialAuditoriums { get; }

        /// <summary>
        /// Использовать неназначенные аудитории
        /// </summary>
        Boolean UseNotAppointedAuditory { get; }

        /// <summary>
        /// Минимальное количество участников в первой неполностью заполненной аудитории для использования комплекта
        /// </summary>
        Boolean MinComplect { get; }

        /// <summary>Без записи о допуске, установить</summary>
        Int32 NotAppointed { set; }

        /// <summary>Без записи о допуске, установить</summary>
        Int32 NotHaveGiaAllowed { set; }

        /// <summary>Нет личного дела, установить</summary>
        Int32 NotHaveDecision { set; }

        /// <summary>
        /// Количество участников в первой неполностью заполненной аудитории для использования комплекта
        /// </summary>
        Int32 MinimalParticipant { get; }

        /// <summary>
        /// Hides the unassigned-rooms option when it does not apply.
        /// </summary>
        void SetUseNotAppointedAuditoryVisible(bool isVible);
    }

    /// <summary>
    /// Parameters for voice seating, with separate options for preparation rooms.
    /// </summary>
    public interface IVoiceSeatParameters
    {
        /// <summary>
        /// Использовать неназначенные аудитории
        /// </summary>
        Boolean UseNotAppointedAuditory { get; }

        /// <summary>Без записи о допуске, установить</summary>
        Int32 NotHaveGiaAllowed { set; }

        /// <summary>Нет личного дела, установить</summary>
        Int32 NotHaveDecision { set; }

        /// <summary>
        /// Also allows preparation rooms not yet assigned to the exam.
        /// </summary>
        Boolean UseNotAppointedAuditoryPreparation { get; }
        /// <summary>
        /// Seats in preparation rooms without checking the potential limit.
        /// </summary>
        Boolean IgnoreLimitPotentialPreparation { get; }
    }

    /// <summary>
    /// Colour used to mark place status.
    /// </summary>
    public enum PlaceColor
    {
        Red,
        Green
    }
}
