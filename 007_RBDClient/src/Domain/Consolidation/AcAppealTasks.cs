using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Все оспариваемые задания
    /// </summary>
    [ActiveRecord("ac_AppealTasks")]
    public class AcAppealTasks : BaseGuidKey<AcAppealTasks>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column="AppealTaskID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator =  Castle.ActiveRecord.PrimaryKeyType.Assigned)]
        public override System.Guid Id { get; set; }

        /// <summary>
        /// Апелляция
        /// </summary>
        [BelongsTo("AppealFK", NotNull = true)]
        public AcAppeals AcAppeal { get; set; }

        /// <summary>
        /// Код типа задания
        /// </summary>
        [Property]  public TaskType TaskType { get; set; }

        /// <summary>
        /// Код задания в пределах типа
        /// </summary>
        [Property]  public int TaskNumber { get; set; }

        /// <summary>
        /// Старый ответ
        /// </summary>
        [Property]  public string OldValue { get; set; }

        /// <summary>
        /// Новый ответ. Для гуманитарных тестов - NULL
        /// </summary>
        [Property]  public string NewValue { get; set; }

    }
}
