using System;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Запись данных конвертации A&lt;&gt;B из бланков ответов
    /// </summary>
    [ActiveRecord("sht_Marks_AB")]
    public class Marks_AB : BaseGuidKey<Marks_AB>
    {
        /// <summary>
        /// PK записи
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column="MarkID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator =  PrimaryKeyType.Assigned)]
        public override System.Guid Id { get; set; }

        /// <summary>
        /// FK на сканкопию бланка
        /// </summary>
        [Property]  public System.Guid SheetFK { get; set; }

        /// <summary>
        /// Код типа задания (автодополняется в код строки)
        /// </summary>
        [Property]  public TaskType TaskTypeCode { get; set; }

        /// <summary>
        /// Номер задания в пределах его типа (автодополняется в код строки)
        /// </summary>
        [Property]  public int TaskNumber { get; set; }

        /// <summary>
        /// Распознанный ответ
        /// </summary>
        [Property]  public string AnswerValue { get; set; }

        /// <summary>
        /// Проверенный ответ (если было такое действие)
        /// </summary>
        [Property]  public string ReplaceValue { get; set; }

        /// <summary>
        /// Распознанный ответ
        /// </summary>
        public string AnswerValueS
        {
            // Normalization depends on the task type, so TaskTypeCode must be loaded along with
            // the answer.
            get { return AnswerExtensions.GetNormilizeAnswer(AnswerValue, TaskTypeCode); }
        }

        /// <summary>
        /// Проверенный ответ (если было такое действие)
        /// </summary>
        public string ReplaceValueS
        {
            // Normalized the same way as AnswerValueS, so both can be compared directly.
            get { return AnswerExtensions.GetNormilizeAnswer(ReplaceValue, TaskTypeCode); }
        }

        /// <summary>
        /// Записи бланка по типу задания, упорядоченные по номеру задания
        /// </summary>
        public static Marks_AB[] FindBySheet(Guid sheetId, TaskType taskType)
        {
            // Only marks of one task type are returned; sorting by TaskNumber keeps them in the
            // order the tasks appear on the sheet.
            return FindAll(
                Order.Asc("TaskNumber"),
                Restrictions.Eq("SheetFK", sheetId),
                Restrictions.Eq("TaskTypeCode", taskType)
                );
        }
    }
}
