using System;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Класс, определяющий если для участника в данную дату есть выданные бланки.
    ///     Зачем: При импорте нельзя удалять участника,  у которого есть выданные бланки.
    /// </summary>
    public class ParticipantBlankEntity
    {
        /// <summary>
        /// Keyed by participant and date; presence of a row means blanks were issued, so the
        /// participant must not be deleted.
        /// </summary>
        public Guid ParticipantId { get; set; }
        public string ExamDate { get; set; }

        #region Связка дубля участника

        /// <summary>
        /// The same duplicate-link IDs as on participant rows, so blanks can be matched to a
        /// duplicate.
        /// </summary>
        public Guid SchoolRegistrationId { set; get; }
        public Guid GovernmentId { set; get; }
        public Guid AreaId { set; get; }

        #endregion
    }
}
