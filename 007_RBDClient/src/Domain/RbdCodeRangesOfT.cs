/*
 * Maps a row of the rbd_CodeRanges table through Castle ActiveRecord. Each row is a span of long
 * codes from StartCode to EndCode, with a CurrentCode position, a range type, an owner and links
 * to a region, government body or school.
 */
using System;

using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain {
    /// <summary>
    /// В этой таблице хранятся диапазоны значений номеров, которые формируют КодОбщ
    /// В таких областях, как Региона/Госорганы/Школы
    /// </summary>
    [ActiveRecord("rbd_CodeRanges")]
    public class RbdCodeRanges<T> : BaseGuidCreateDate<T> {
        /// <summary>
        /// Идентификатор строки/записии КодРегистраций
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Guid, Column = "CodeRangeID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        [Property("StartCode")]
        public long StartCode { get; set; }

        [Property("EndCode")]
        public long EndCode { get; set; }

        /// <summary>
        /// This value is stored as its own column, and this class does not bind it to the
        /// StartCode–EndCode span.
        /// </summary>
        [Property("CurrentCode")]
        public long CurrentCode { get; set; }

        [Property("CodeRangeType")]
        public CodeRangeType CodeRangeType { get; set; }

        /// <summary>
        /// Each link is a many-to-one reference through its own foreign key column, so a row can
        /// point at a region, government and school independently.
        /// </summary>
        [BelongsTo("CurrentRegionID")] 
        public virtual RbdCurrentRegion CurrentRegion { get; set; }

        [BelongsTo("GovernmentID")] 
        public virtual RbdGovernments Government { get; set; }

        [BelongsTo("SchoolID")] 
        public virtual RbdSchools School { get; set; }

        /// <summary>
        /// Владелец кода
        /// </summary>
        [Property("CodeRangeOwner")]
        public CodeRangeOwner CodeRangeOwner { get; set; }
    }
}
