/*
 * Carries one participant's exam row. Four flags are public booleans with private setters. From
 * outside, the only way to write them is through write-only int properties. The class also holds
 * IDs that link possible conflicts and an int processing state.
 */
using System;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Сущность для получения данных о экзамене по участнику
    /// </summary>
    public class ParticipantExamEntity: IParticipantExam, IParticipantSubjectExamDate
    {
        public Guid ParticipantId { get; set; }
        public int ExamId { get; set; }
        public int SubjectCode { get; set; }
        public string ExamDate { get; set; }
        public int TestTypeCode { get; set; }

        #region Новые реквизиты

        /// <summary>
        /// The backing fields default to false, so a flag stays false unless its int setter is
        /// called.
        /// </summary>
        private bool _isManual;

        public bool IsManual
        {
            get { return _isManual; }
            private set { _isManual = value; }
        }

        /// <summary>
        /// Convert.ToBoolean maps 0 to false and any other value to true, so 1 and 2 both set
        /// IsManual. The same holds for LockOnStation, Seated and HasBlanks.
        /// </summary>
        public int IsManualProperty
        {
            set { IsManual = Convert.ToBoolean(value); }
        }


        private bool _isLockOnStation;

        public bool IsLockOnStation
        {
            get { return _isLockOnStation; }
            private set { _isLockOnStation = value; }
        }

        public int LockOnStation
        {
            set { IsLockOnStation = Convert.ToBoolean(value); }
        }


        private bool _isSeated;

        public bool IsSeated
        {
            get { return _isSeated; }
            private set { _isSeated = value; }
        }

        public int Seated
        {
            set { IsSeated = Convert.ToBoolean(value); }
        }


        private bool _isHasBlanks;

        public bool IsHasBlanks
        {
            get { return _isHasBlanks; }
            private set { _isHasBlanks = value; }
        }

        public int HasBlanks
        {
            set { IsHasBlanks = Convert.ToBoolean(value); }
        }

        #endregion

        #region Связка возможных конфликтов

        public Guid SchoolRegistrationId { set; get; }
        public Guid GovernmentId { set; get; }
        public Guid AreaId { set; get; }

        #endregion

        #region Состояние обработки

        public int ProcessCondition { set; get; }

        #endregion
    }
}
