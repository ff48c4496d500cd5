using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Private;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Все апелляции. Апелляцию можно отдавать в БЦ на перепроверку
    /// </summary>
    [ActiveRecord("ac_Appeals")]
    public class AcAppeals : BaseGuidKey<AcAppeals>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column="AppealID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator =  Castle.ActiveRecord.PrimaryKeyType.Assigned)]
        public override System.Guid Id { get; set; }

        /// <summary>
        /// Every appeal must reference a test result row; the foreign key cannot be null.
        /// </summary>
        [BelongsTo("HumanTestFK", NotNull = true)]
        public HumanTests HumanTest { get; set; }

        /// <summary>
        /// Решение по апелляции
        /// </summary>
        [Property(NotNull=true)]  public int AppealType { get; set; }

        /// <summary>
        /// Отказано апелляционной комиссией
        /// </summary>
        [Property(NotNull=true)]  public bool DeclinedByCommittee { get; set; }

        /// <summary>
        /// Дата и время создания
        /// </summary>
        [Property]  public System.DateTime CreateTime { get; set; }

        /// <summary>
        /// Дата и время последнего обновления
        /// </summary>
        [Property]  public System.DateTime UpdateTime { get; set; }

        /// <summary>
        /// Состояние апелляции
        /// </summary>
        [Property]  public int AppealCondition { get; set; }

        /// <summary>
        /// Комментарий к последнему решению по апелляции
        /// </summary>
        [Property]  public string AppealComment { get; set; }

    }
}
