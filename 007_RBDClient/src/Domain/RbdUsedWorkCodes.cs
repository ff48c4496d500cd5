/*
 * Records one code value taken from a code range, with its creation and update dates.
 */
using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain
{
    [ActiveRecord("rbd_UsedWorkCodes")]
    public class RbdUsedWorkCodes : BaseGuidKey<RbdUsedWorkCodes>, IAuditInformation
    {
        [PrimaryKey(PrimaryKeyType.Guid, Column = "UsedCodeID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [Property("UsedCodeValue")]
        public virtual long UsedCodeValue { get; set; }

        [BelongsTo("CodeRangeID")]
        public virtual RbdCodeRanges Range { get; set; }

        /// <summary>
        /// Update = false keeps this column out of UPDATE statements, so it holds the value written
        /// at insert.
        /// </summary>
        [Property(NotNull = true, Update = false)]
        public virtual DateTime CreateDate { get; set; }

        [Property]
        public virtual DateTime UpdateDate { get; set; }
        
        /// <summary>
        /// The parameterless constructor is there for the ORM. The other constructor sets only the
        /// value and the range, leaving Id and both dates to be assigned before saving.
        /// </summary>
        public RbdUsedWorkCodes(){}

        public RbdUsedWorkCodes(long val, RbdCodeRanges range)
        {
            UsedCodeValue = val;
            Range = range;
        }
    }
}
