/*
 * Maps variant changes for an appeal to ac_AppealVariants. The AppealID key is caller-assigned and
 * holds the old and new variant codes.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Все оспариваемые варианты
    /// </summary>
    [ActiveRecord("ac_AppealVariants")]
    public class AcAppealVariants : ActiveRecordBase<AcAppealVariants>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, "AppealID", Generator = Castle.ActiveRecord.PrimaryKeyType.Assigned)]
        protected System.Guid Id { get; set; }

        [Property]  public System.Int32 OldVariantCode { get; set; }

        [Property]  public System.Int32 NewVariantCode { get; set; }

    }
}
