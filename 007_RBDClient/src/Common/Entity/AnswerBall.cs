/*
 * Holds one task's answer data. The raw answer and replacement values can only be written, and
 * they are read back only through Answer and Replace, which normalize them for the task's
 * TaskTypeCode.
 */
using Castle.ActiveRecord;

using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class AnswerBall
    {
        #region Конструктор

        public AnswerBall() { }

        #endregion

        #region Свойства

        public int TaskNumber { get; set; }

        public int CategoryValue { get; set; }

        /// <summary>
        /// Write-only, so callers always see the normalized text from Answer rather than the raw
        /// value.
        /// </summary>
        public string AnswerValue { private get; set; }

        public string ReplaceValue { private get; set; }

        public TaskType TaskTypeCode { get; set; }

        public string MaxBall { get; set; }

        public string Answer
        {
            get
            {
                // Normalization depends on TaskTypeCode, so set that before reading Answer or
                // Replace.
                return AnswerValue.GetNormilizeAnswer(TaskTypeCode);
            }
        }

        public string Replace
        {
            get
            {
                return ReplaceValue.GetNormilizeAnswer(TaskTypeCode);
            }
        }

        #endregion
    }
}
