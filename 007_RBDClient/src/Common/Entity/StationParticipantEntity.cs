namespace RBD.Client.Common.Entity
{
    using RBD.Client.Domain;

    /// <summary>
    /// Сущность для отображения назначенных участников ЕГЭ на ППЭ
    /// </summary>
    public class StationParticipantEntity
    {
        /// <summary>
        /// Gets or sets Код предмета
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор школы
        /// </summary>
        public System.Guid SchoolId { get; set; }

        /// <summary>
        /// Gets or sets Идентификатор выпускника
        /// </summary>
        public System.Guid ParticipantId { get; set; }

        /// <summary>
        /// Gets or sets Код школы
        /// </summary>
        public int SchoolCode { get; set; }

        /// <summary>
        /// Gets or sets Короткое наименование школы
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// Gets or sets Фамилия
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Gets or sets Имя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Отчество
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Gets Полное имя участника
        /// </summary>
        public string Participant
        {
            get
            {
                // Parts are joined with single spaces, so a null or empty patronymic leaves a
                // trailing space in the name.
                return string.Format("{0} {1} {2}", Surname, Name, SecondName);
            }
        }

        /// <summary>
        /// Gets Наименование предмета
        /// </summary>
        public string Subject
        {
            get
            {
                // Each read runs DatExams.Find on ExamGlobalId and dereferences the result
                // directly, so an id with no cached exam fails at this point.
                return DatExams.Find(ExamGlobalId).SubjectCode.SubjectCodeName;
            }
        }

        /// <summary>
        /// Gets Дата экзамена в строковом представлении
        /// </summary>
        public string ExamDateString
        {
            get
            {
                return DatExams.Find(ExamGlobalId).ExamDateParsed;
            }
        }

        /// <summary>
        /// Gets Дата экзамена
        /// </summary>
        public System.DateTime ExamDate
        {
            get
            {
                // ExamDateNormalize is nullable, and reading .Value throws when the exam has no
                // normalized date.
                return DatExams.Find(ExamGlobalId).ExamDateNormalize.Value;
            }
        }

        #region Сравнения
        /// <summary>
        /// Проверки на равенство
        /// </summary>
        /// <param name="obj">Проверяемый экземпдяр</param>
        /// <returns>Результат проерки</returns>
        public override bool Equals(object obj)
        {
            // Equality requires an exact runtime type match, so a subclass instance never equals a
            // base instance even when its fields are the same.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(StationParticipantEntity)) return false;
            return Equals((StationParticipantEntity)obj);
        }

        /// <summary>
        /// Проверки на равенство
        /// </summary>
        /// <param name="other">Проверяемый экземпдяр</param>
        /// <returns>Результат проерки</returns>
        public bool Equals(StationParticipantEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Identity is the triple of exam, school and participant, and the name fields are
            // ignored, so a HashSet keeps one entry per participant per exam per school.
            return other.ExamGlobalId == ExamGlobalId && other.SchoolId.Equals(SchoolId) && other.ParticipantId.Equals(ParticipantId);
        }

        /// <summary>
        /// Состовление хэш-кода
        /// </summary>
        /// <returns>Результат</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The hash combines the same three fields that Equals compares, using a
                // multiply-by-397 and XOR step; unchecked lets the multiplication wrap around
                // instead of throwing on overflow.
                var result = ExamGlobalId;
                result = (result * 397) ^ SchoolId.GetHashCode();
                result = (result * 397) ^ ParticipantId.GetHashCode();
                return result;
            }
        }
        #endregion
    }
}
