/*
 * Maps appeal decision records to the ac_AppealDecisions table. The key column AppealID is
 * assigned by the caller, because the named Generator replaces the GuidComb passed to the
 * constructor.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Domain.Consolidation
{
    [ActiveRecord("ac_AppealDecisions")]
    public class AcAppealDecisions : ActiveRecordBase<AcAppealDecisions>
    {
        [PrimaryKey(PrimaryKeyType.GuidComb, "AppealID", Generator = Castle.ActiveRecord.PrimaryKeyType.Assigned)]
        protected System.Guid Id { get; set; }

        [Property]  public System.String DecisionNumber { get; set; }

        /// <summary>
        /// The decision date is stored as text and is not parsed here.
        /// </summary>
        [Property]  public System.String DecisionDate { get; set; }

        [Property]  public System.String Responsible { get; set; }

    }
}
