/*
 * Maps exam parameters for each pair of exam and technology, keyed by a composite of both columns.
 * Each row has two pack volumes and an additional value. Find looks up a row by both parts of the
 * key. GetPackVolumes reads every positive volume from either column. PackVolumes keeps the first
 * result in a static field, so later changes to the table are not reflected.
 */
namespace RBD.Client.Domain.StuffOrder
{
    using System;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Criterion;

    [ActiveRecord("scp_ExamParams")]
    public class ScpExamParam : ActiveRecordBase<ScpExamParam>
    {
        private static int[] _packVolumes = null;

        private ScpExamParamCompositeKey _key;
        private int _packVolume1;
        private int _packVolume2;
        private int _additionalData;

        [CompositeKey]
        public ScpExamParamCompositeKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public int ExamGloalId { get { return Key.ExamGloalId; } }
        public int TechnologyCode { get { return Key.TechnologyCode; } }

        [Property("PackVolume1", NotNull = false)]
        public virtual int PackVolume1
        {
            get { return _packVolume1; }
            set { _packVolume1 = value; }
        }

        [Property("PackVolume2", NotNull = false)]
        public virtual int PackVolume2
        {
            get { return _packVolume2; }
            set { _packVolume2 = value; }
        }

        [Property("AdditionalData", NotNull = false)]
        public virtual int AdditionalData
        {
            get { return _additionalData; }
            set { _additionalData = value; }
        }

        /// <summary>
        /// The restrictions use paths through the Key component, because both columns belong to the
        /// composite key and are not plain properties.
        /// </summary>
        public static ScpExamParam Find(int examGlobalId, int technology)
        {
            var criteria = DetachedCriteria.For<ScpExamParam>()
                .Add(Restrictions.Eq("Key.ExamGloalId", examGlobalId))
                .Add(Restrictions.Eq("Key.TechnologyCode", technology));

            return FindOne(criteria);
        }

        public static int[] GetPackVolumes()
        {
            // UNION drops duplicates across both parts, so a volume found in both columns comes
            // back once. Volumes of zero or below are excluded.
            var SQL = @"select distinct p.PackVolume1 from scp_ExamParams p where p.PackVolume1 > 0 
                union select p.PackVolume2 from scp_ExamParams p where p.PackVolume2 > 0";
            var query = new SimpleQuery<int>(typeof(ScpExamParam), QueryLanguage.Sql, SQL);
            return query.Execute();
        }

        public static int[] PackVolumes
        {
            get
            {
                // The query runs only while the field is null. The first result is kept, even if
                // it is an empty array.
                return _packVolumes != null ? _packVolumes : _packVolumes = GetPackVolumes();
            }
        }
    }

    [Serializable]
    public class ScpExamParamCompositeKey
    {
        [KeyProperty(Column = "ExamID")]
        public int ExamGloalId { get; set; }

        [KeyProperty(Column = "TechnologyCode")]
        public virtual int TechnologyCode { get; set; }

        /// <summary>
        /// The hash is the XOR of the two parts. Exam 5 with technology 3 hashes to 6, the same as
        /// exam 3 with technology 5, and Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ExamGloalId ^ this.TechnologyCode;
        }

        /// <summary>
        /// Two keys are equal only when both the exam id and the technology code match. NHibernate
        /// relies on this, together with GetHashCode, to identify composite-key rows.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            var other = obj as ScpExamParamCompositeKey;
            if (other == null)
                return false;

            if (this.ExamGloalId != other.ExamGloalId ||
                this.TechnologyCode != other.TechnologyCode)
                return false;

            return true;
        }
    }
}
