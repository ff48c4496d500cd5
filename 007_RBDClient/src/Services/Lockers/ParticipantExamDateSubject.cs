/*
 * Plain holder for a participant's exam, subject, date and lock value, plus the school
 * registration, government and area IDs that link duplicates. It does not override equality, so
 * instances compare by reference.
 */
using System;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Класс, определяющий ключ дата-предмет-ППЭ
    /// </summary>
    public class ParticipantExamDateSubject
    {
        public Guid ParticipantID { get; set; }
        public Guid? SchoolID { set; get; }
        public int ExamId { set; get; }
        public int SubjectCode { set; get; }
        public string ExamDate { set; get; }
        public int LockOnStation { set; get; }

        #region Связка дубля участника

        public Guid SchoolRegistrationId { set; get; }
        public Guid GovernmentId { set; get; }
        public Guid AreaId { set; get; }

        #endregion
    }
}
