/*
 * Holds one participant's exam result row: the exam, school, station and auditorium, the
 * participant's name and document, the variant, the marks and the processing status. Name parts,
 * document parts, the subject name and some part marks are write-only. They are read back only
 * through composed text properties such as Exam, Fio, Document and the PrimaryMark*Text
 * properties. Mark5 and ToString interpret MinDegree for display, and Mark5 hides it for some
 * subject groups.
 */
using System;
using System.Linq;

using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Domain.Extensions;
using RBD.Client.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class AnswersMain : BaseGuidKey<AnswersMain>, IExamBinding
    {
        #region Свойства

        public override Guid Id { get; set; }

        /// <summary>
        /// Код эказамена
        /// </summary>
        public int SubjectCode { get; set; }

        /// В основной части отображается в формате [КодПредмета] - [Наименование].
        /// В случае, если экзамен является комбинированным выводится Основной и Доп. экзаен
        /// Примеры: "02 - Математика" или "02 - Математика / 09 - Английский язык"
        public string SubjectName { private get; set; }

        public string ExamDate { get; set; }

        public string VoiceExamDate { get; set; }

        public string Exam
        {
            get
            {
                // With SubjectCode 2, SubjectName "Name", ExamDate "A" and VoiceExamDate "B", this
                // yields "2 - Name (A, B)". If VoiceExamDate is empty or equals "A", it yields "2
                // - Name (A)". The code is printed as a plain int, so no leading zero appears.
                return string.Format("{0} - {1} ({2}{3})",
                                     SubjectCode, SubjectName, ExamDate,
                                     !string.IsNullOrEmpty(VoiceExamDate) && VoiceExamDate != ExamDate
                                        ? string.Format(", {0}", VoiceExamDate)
                                        : string.Empty
                    );
            }
        }

        public int SchoolCode { get; set; }

        public int StationCode { get; set; }

        public string AuditoriumCode { get; set; }

        public string Surname { private get; set; }

        public string SecondName { private get; set; }

        public string Name { private get; set; }

        public string Fio
        {
            get
            {
                // Combines the three write-only name parts into one display string.
                return FioExtensions.GetFullName(Surname, Name, SecondName);
            }
        }

        public string DocumentSeries { get; set; }
        public string DocumentNumber { get; set; }

        public string Document
        {
            // The fully qualified name picks the DocumentExtensions from RBD.Client.Extensions.
            get { return RBD.Client.Extensions.DocumentExtensions.GetFullName(DocumentSeries, DocumentNumber); }
        }

        public int VariantCode { get; set; }

        /// <summary>
        /// Минимальный порог
        /// </summary>
        public Marks MinDegree { get; set; }

        public string Mark5
        {
            get
            {
                // Subjects in VoiceSubjectCodesQuasi never show a threshold mark.
                if (DatSubjectsExtensions.VoiceSubjectCodesQuasi.Contains(SubjectCode))
                    return string.Empty;

                // Standard foreign language subjects show the mark only once ProcessConditionCode
                // reaches 6 or more.
                if (DatSubjectsExtensions.ForeignLangugeStandardSubjects.Contains(SubjectCode) && ProcessConditionCode < 6)
                    return string.Empty;

                // Otherwise shows the numeric value of the MinDegree enum.
                return ((int)MinDegree).ToString();
            }
        }

        public string MinDegreeValue
        {
            // "Да" when the numeric value of MinDegree is above 2, and "Нет" otherwise.
            get { return (int)this.MinDegree > 2 ? "Да" : "Нет"; }
        }

        public int? PrimaryMark { get; set; }
        public int? Mark100 { get; set; }

        public int? PrimaryMarkA { get; set; }
        public int? PrimaryMarkB { private get; set; }
        public int? PrimaryMarkC { private get; set; }
        public int? PrimaryMarkD { private get; set; }

        public string PrimaryMarkBText
        {
            get
            {
                // Nullable ToString gives an empty string when the mark has no value. The same
                // holds for the C and D variants below.
                return PrimaryMarkB.ToString();
            }
        }

        public string PrimaryMarkCText
        {
            get
            {
                return PrimaryMarkC.ToString();
            }
        }

        public string PrimaryMarkDText
        {
            get
            {
                return PrimaryMarkD.ToString();
            }
        }

        public bool IsResultCemented { get; set; }

        /// <summary>
        /// Перевод тестового в проценты
        /// </summary>
        public int? PercentMark { get; set; }

        public int ProcessConditionCode { get; set; }

        public string ProcessConditionName { get; set; }

        public override string ToString()
        {
            // No threshold text for NoMark. Otherwise the text is ">" for Mark5 and "<" for any
            // other mark.
            var minDegreeText = MinDegree == Marks.NoMark
                                    ? string.Empty
                                    : string.Format("{0} мин. порога",
                                                    MinDegree == Marks.Mark5 ? ">" : "<");

            // The test score line appears only when Mark100 has a value.
            var testMarkText = Mark100.HasValue
                                   ? string.Format("Тест. балл: {0}", Mark100)
                                   : string.Empty;

            // The status goes on the first line, and the score and threshold texts follow on the
            // second.
            return string.Format("Статус обработки: {0}\n{1} {2}", ProcessConditionName, testMarkText, minDegreeText);
        }

        public string TestResultA { get; set; }

        public TestTypeCode TestTypeCode { get; set; }

        /// <summary>
        /// Код региона
        /// </summary>
        public string SheetR_Reserve10 { get; set; }

        #endregion
    }
}
