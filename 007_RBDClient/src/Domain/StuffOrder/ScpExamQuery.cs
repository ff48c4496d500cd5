/*
 * Maps a row of scp_ExamQueries: the quantities ordered for one exam, described by test type,
 * subject, date and zone. Each row belongs to both a region query and a region query group. All
 * members are plain mapped properties backed by fields, with no logic of their own.
 */
namespace RBD.Client.Domain.StuffOrder
{
    using System;
    using Castle.ActiveRecord;
    using RBD.Client.Domain.Base;

    [ActiveRecord("scp_ExamQueries")]
    public class ScpExamQuery : BaseGuidKey<ScpExamQuery>
    {
        private Guid _id;
        private ScpRegionQuery _regionQuery;
        private int _testTypeCode;
        private int _subjectCode;
        private string _examDate;
        private int _zoneCode;
        private int _quantity1;
        private int _quantity2;
        private int _sendedQuantity;
        private string _reserve1;
        private string _reserve2;
        private string _reserve3;
        private string _reserve4;
        private string _reserve5;
        private ScpRegionQueryGroup _regionQueryGroup;
        private int? _recomQuery;
        private int? _manualQuery;

        /// <summary>
        /// The generator is Assigned, so the caller must give Id a value before the row is saved.
        /// NHibernate will not create one.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ExamQueryID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The link is required. A RegionQuery must be set before saving, or the RegionQueryFK
        /// column would be null.
        /// </summary>
        [BelongsTo("RegionQueryFK", NotNull = true)]
        public virtual ScpRegionQuery RegionQuery
        {
            get { return _regionQuery; }
            set { _regionQuery = value; }
        }

        [Property("TestTypeCode", NotNull = true)]
        public virtual int TestTypeCode
        {
            get { return _testTypeCode; }
            set { _testTypeCode = value; }
        }

        [Property("SubjectCode", NotNull = true)]
        public virtual int SubjectCode
        {
            get { return _subjectCode; }
            set { _subjectCode = value; }
        }

        /// <summary>
        /// The exam date is stored as text, not as a DateTime, so its format is whatever the caller
        /// writes.
        /// </summary>
        [Property("ExamDate", NotNull = true)]
        public virtual string ExamDate
        {
            get { return _examDate; }
            set { _examDate = value; }
        }

        [Property("ZoneCode", NotNull = true)]
        public virtual int ZoneCode
        {
            get { return _zoneCode; }
            set { _zoneCode = value; }
        }
        /// <summary>
        /// The column allows nulls, but the property is a plain int, so it holds a number rather
        /// than null.
        /// </summary>
        [Property("Quantity1", NotNull = false)]
        public virtual int Quantity1
        {
            get { return _quantity1; }
            set { _quantity1 = value; }
        }
        [Property("Quantity2", NotNull = false)]
        public virtual int Quantity2
        {
            get { return _quantity2; }
            set { _quantity2 = value; }
        }

        /// <summary>
        /// Unlike the two quantities above, the sent quantity is required by the mapping.
        /// </summary>
        [Property("SendedQuantity", NotNull = true)]
        public virtual int SendedQuantity
        {
            get { return _sendedQuantity; }
            set { _sendedQuantity = value; }
        }

        /// <summary>
        /// Reserve1 to Reserve5 are five optional text columns with no meaning given in this class.
        /// </summary>
        [Property("Reserve1", NotNull = false)]
        public virtual string Reserve1
        {
            get { return _reserve1; }
            set { _reserve1 = value; }
        }

        [Property("Reserve2", NotNull = false)]
        public virtual string Reserve2
        {
            get { return _reserve2; }
            set { _reserve2 = value; }
        }

        [Property("Reserve3", NotNull = false)]
        public virtual string Reserve3
        {
            get { return _reserve3; }
            set { _reserve3 = value; }
        }

        [Property("Reserve4", NotNull = false)]
        public virtual string Reserve4
        {
            get { return _reserve4; }
            set { _reserve4 = value; }
        }

        [Property("Reserve5", NotNull = false)]
        public virtual string Reserve5
        {
            get { return _reserve5; }
            set { _reserve5 = value; }
        }

        /// <summary>
        /// This second required link places the exam query in a region query group, alongside its
        /// region query. Both must be set before saving.
        /// </summary>
        [BelongsTo("RegionQueryGroupID", NotNull = true)]
        public virtual ScpRegionQueryGroup RegionQueryGroup
        {
            get { return _regionQueryGroup; }
            set { _regionQueryGroup = value; }
        }

        /// <summary>
        /// RecomQuery and ManualQuery are nullable, so an empty column reads back as null rather
        /// than zero.
        /// </summary>
        [Property("RecomQuery", NotNull = false)]
        public virtual int? RecomQuery
        {
            get { return _recomQuery; }
            set { _recomQuery = value; }
        }

        [Property("ManualQuery", NotNull = false)]
        public virtual int? ManualQuery
        {
            get { return _manualQuery; }
            set { _manualQuery = value; }
        }
    }
}
