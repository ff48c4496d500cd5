/*
 * Maps one row linking a station exam to a region file, tagged with the kind of file it is. Lazy
 * loading means NHibernate may hand out proxies, which is why the mapped members are virtual.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Data.SqlTypes;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Type;
    using RBD.Client.Domain.Base;
    using RBD.Client.Extensions;
    using RBD.Common.Enums;

    [ActiveRecord("rbd_StationsExamsFiles", Lazy = true)]
    public class RbdStationsExamsFiles : BaseGuidCreateDate<RbdStationsExamsFiles>
    {
        #region Properties

        private Guid id;

        private RbdStationsExams stationExam;

        private RbdRegionFiles file;

        private StationExamFileType stationExamFileType;

        /// <summary>
        /// With the generator set to Assigned, NHibernate does not create the key, so code must set
        /// Id before saving.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationsExamsFileID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// No cascade here, so the referenced exam must already be persisted.
        /// </summary>
        [BelongsTo("StationsExamsID", NotNull = true)]
        public virtual RbdStationsExams StationExam
        {
            get { return this.stationExam; }
            set { this.stationExam = value; }
        }

        /// <summary>
        /// Cascade All means saving or deleting this link also saves or deletes the referenced
        /// region file.
        /// </summary>
        [BelongsTo("FileID", NotNull = true, Cascade = CascadeEnum.All)]
        public virtual RbdRegionFiles File
        {
            get { return this.file; }
            set { this.file = value; }
        }

        /// <summary>
        /// The enum value is stored in a non-nullable column.
        /// </summary>
        [Property(NotNull = true)]
        public virtual StationExamFileType StationExamFileType
        {
            get { return this.stationExamFileType; }
            set { this.stationExamFileType = value; }
        }

        #endregion
    }
}
