/*
 * Holds typed properties of a station exam in rbd_StationsExamsProperties, one row per value.
 * StationExamPropertyType says what a row means, and the value is kept in a text field, a date
 * field or both. Each row must belong to an exam and carry a type, while the value fields may be
 * null.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Data.SqlTypes;
    using Castle.ActiveRecord;
    using NHibernate.Type;
    using RBD.Client.Domain.Base;
    using RBD.Common.Enums;
    using RBD.Client.Extensions;

    [ActiveRecord("rbd_StationsExamsProperties", Lazy = true)]
    public class RbdStationsExamsProperties : BaseGuidCreateDate<RbdStationsExamsProperties>
    {
        #region Properties

        private Guid id;

        private RbdStationsExams stationExam;

        /// <summary>
        /// Required; since an exam can own many rows, this type is the only thing that tells them
        /// apart by meaning.
        /// </summary>
        private StationExamPropertyType propertyType;

        private string propertyValue;

        private DateTime? propertyDate;

        private bool isDeleted;

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "StationsExamsPropertyID", UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [BelongsTo("StationsExamsID", NotNull = true)]
        public virtual RbdStationsExams StationExam
        {
            get { return this.stationExam; }
            set { this.stationExam = value; }
        }

        [Property(NotNull = true)]
        public virtual StationExamPropertyType PropertyType
        {
            get { return this.propertyType; }
            set { this.propertyType = value; }
        }

        /// <summary>
        /// PropertyValue and PropertyDate are both nullable, so a reader relies on PropertyType to
        /// know which one carries the value.
        /// </summary>
        [Property]
        public virtual string PropertyValue
        {
            get { return this.propertyValue; }
            set { this.propertyValue = value; }
        }

        [Property]
        public virtual DateTime? PropertyDate
        {
            get { return this.propertyDate; }
            set { this.propertyDate = value; }
        }

        /// <summary>
        /// Persisted flag in column IsDeleted. Nothing in this mapping filters on it, so flagged
        /// rows stay in the table and appear in any query that does not test the flag.
        /// </summary>
        [Property(Column = "IsDeleted")]
        public virtual bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        } 

        #endregion
    }
}
