/*
 * Wraps one participant exam assignment as either a main exam or a second exam. The private
 * constructor forces creation through the two factory methods, and each factory fills only one of
 * the two slots. Exam returns whichever slot is filled and feeds the subject name, the display
 * strings and the ordering. CompareTo sorts entries by subject code first and then by normalized
 * exam date, so entries for one subject end up grouped in date order.
 */
using System;
using System.Linq;

using RBD.Client.Domain;
using RBD.Common.Enums;

using Castle.ActiveRecord;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Создание экзамена из назначенных основного и второго предметов (при наличии)
    /// </summary>
    public class AdditionalExamEntity : IComparable<AdditionalExamEntity>
    {
        /// <summary>
        /// Only one of these two is expected to be filled. Both have public setters, and if both
        /// are set, Exam prefers participantExam.
        /// </summary>
        private RbdParticipantsExams participantExam,
            doubleExam;

        private bool choose;

        #region Конструкториы

        /// <summary>
        /// Private so that instances come only from CreateGeneral or CreateDouble.
        /// </summary>
        private AdditionalExamEntity()
        { }

        public static AdditionalExamEntity CreateGeneral(RbdParticipantsExams exam)
        {
            return new AdditionalExamEntity { ParticipantExam = exam };
        }

        public static AdditionalExamEntity CreateDouble(RbdParticipantsExams exam)
        {
            return new AdditionalExamEntity { DoubleExam = exam };
        }

        /// <summary>
        /// В любом случае должно быть заполнено только одно
        /// </summary>
        public RbdParticipantsExams Exam
        {
            // Returns null only when neither slot has been set, and SubjectName and CompareTo
            // would then fail on the null.
            get { return ParticipantExam ?? DoubleExam; }
        }

        #endregion

        #region Свойства

        public RbdParticipantsExams ParticipantExam
        {
            get { return participantExam; }
            set { participantExam = value; }
        }

        public RbdParticipantsExams DoubleExam
        {
            get { return doubleExam; }
            set { doubleExam = value; }
        }

        public bool Choose
        {
            get { return choose; }
            set { choose = value; }
        }

        /// <summary>
        /// Наименование предмета
        /// </summary>
        public string SubjectName
        {
            get
            {
                return Exam.Exam.SubjectCode.SubjectCodeName;
            }
        }

        /// <summary>
        /// Основной предмет
        /// </summary>
        public string ExamCommon
        {
            // Returns an empty string when there is no main exam, so a bound column stays blank
            // instead of failing.
            get { return participantExam != null ? WaveDateTypeString(participantExam.Exam) : string.Empty; }
        }

        /// <summary>
        /// Второй предмет
        /// </summary>
        public string ExamAdditional
        {
            get { return DoubleExam != null ? WaveDateTypeString(doubleExam.Exam) : string.Empty; }
        }

        /// <summary>
        /// Builds text such as "Abc. этап - &lt;date&gt; (осн.)" from a wave named "Abcdef" and a
        /// main exam. Any exam type other than Main is labelled "рез.". The wave name is looked up
        /// by the exam's WaveCode.
        /// </summary>
        public string WaveDateTypeString(DatExams exam)
        {
            return string.Format("{0}. этап - {1} ({2})",
                                 DatWaves.Find(exam.WaveCode).WaveName.Substring(0, 3),
                                 exam.ExamDateParsed, exam.ExamType == ExamType.Main ? "осн." : "рез.");
        }

        public string StationCode
        {
            get
            {
                // A station code is only reported for the second exam. Main exams always give an
                // empty string here.
                if (DoubleExam == null)
                    return string.Empty;

                // Only the first station link is used, even if the second exam has several.
                var pe =
                    DoubleExam.ParticipantsExamsOnStation.FirstOrDefault();

                if (pe == null)
                    return string.Empty;

                return pe.StationExam.Station.StationCode.ToString();
            }
        }

        #endregion

        #region Реализация интерфейса IComparable<Additional>

        public int CompareTo(AdditionalExamEntity other)
        {
            // Orders by subject code first. For the same subject, the normalized exam date
            // decides.
            var compare = Exam.Exam.SubjectCode.SubjectCode.CompareTo(other.Exam.Exam.SubjectCode.SubjectCode);

            if (compare != 0)
                return compare;

            return DateTime.Compare(Exam.Exam.ExamDateNormalize.Value, other.Exam.Exam.ExamDateNormalize.Value);
        }

        #endregion
    }
}
