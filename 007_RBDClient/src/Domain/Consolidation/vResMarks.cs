/*
 * Maps the database view v_MarksResult to a record keyed by a string ID, and adds two lookups that
 * read a participant's 100-point marks straight from res_Marks joined to res_HumanTests rather
 * than through the view. Both lookups run native SQL and bind the participant key as a parameter.
 * AliasToBean then copies each row into a Tuple by the column aliases X1 to X4, so the aliases
 * must keep matching the Tuple's member names. Only rows whose ProcessCondition is below 100 are
 * returned.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Nested;
using RBD.Common.Enums;
using RBD.Client.Domain.Helpers;

namespace RBD.Client.Domain.Consolidation {
    [ActiveRecord("v_MarksResult", DynamicInsert = false, DynamicUpdate = false)]
    public class vResMarks: ActiveRecordBase<vResMarks>
    {
        private string id;
        [PrimaryKey(PrimaryKeyType.UuidHex, Generator = PrimaryKeyType.Assigned)]
        public string ID { get => id; set => id = value; }

        private string _participant_id;
        [Property(Update = false, Insert = false)]
        public string ParticipantID { set => _participant_id = value; get => _participant_id; }

        private int _exam_global_id;
        [Property(Update = false, Insert = false)]
        public int ExamGlobalID { get => _exam_global_id; set => _exam_global_id = value; }

        private string _exam_date;
        [Property(Update = false, Insert = false)]
        public string ExamDate { get => _exam_date; set => _exam_date = value; }

        private int _subject_code;
        [Property(Update = false, Insert = false)]
        public int SubjectCode { get => _subject_code; set => _subject_code = value; }
        
        private int _mark_100;
        [Property(Update = false, Insert = false)]
        public int Mark100 { get => _mark_100; set => _mark_100 = value; }

        private Marks _mark_type;
        [Property(Update = false, Insert = false)]
        public Marks MarkType { get => _mark_type; set => _mark_type = value; }

        /// <summary>
        /// Unlike the columns above, the primary marks and TestResultC have no Insert/Update flags,
        /// and because DynamicInsert and DynamicUpdate are false they appear in every INSERT and
        /// UPDATE that NHibernate issues for this class.
        /// </summary>
        private int _primary_mark_a;
        [Property]
        public int PrimaryMarkA { get => _primary_mark_a; set => _primary_mark_a = value; }

        private int _primary_mark_b;
        [Property]
        public int PrimaryMarkB { get => _primary_mark_b; set => _primary_mark_b = value; }

        private int _primary_mark_c;
        [Property]
        public int PrimaryMarkC { get => _primary_mark_c; set => _primary_mark_c = value; }

        private string _test_result_c;
        [Property]
        public string TestResultC { get => _test_result_c; set => _test_result_c = value; }


        /// <summary>
        /// Returns one Tuple per mark: subject code in X1, Mark100 in X2 and exam date in X3. X4 is
        /// a constant 0, since every row belongs to the single participant passed in.
        /// </summary>
        public static IList<RBD.Client.Common.Entity.Tuple<int, int, string, int>> FindByparticipant(Guid participant)
        {
            var sqlQuery = new SimpleQuery<RBD.Client.Common.Entity.Tuple<int, int, string, int>>(typeof(vResMarks), QueryLanguage.Sql, string.Format(@"
				SELECT  
					ht.SubjectCode AS X1,
					m.Mark100 AS X2,  		  
					ht.ExamDate AS X3,
					0 as X4
				FROM res_Marks m
				JOIN res_HumanTests ht ON m.HumanTestID = ht.HumanTestID
				WHERE ht.ProcessCondition < 100 AND ht.ParticipantFK = :pid
			"));
            sqlQuery.SetParameter("pid", participant);
            sqlQuery.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<int, int, string, int>)));
            return sqlQuery.Execute();
        }

        /// <summary>
        /// In this batch form, SetParameterList expands the array into the IN list. X4 carries each
        /// row's ParticipantFK so the caller can tell whose mark a row is, which is why the tuple's
        /// fourth type is Guid here instead of int.
        /// </summary>
        public static IList<RBD.Client.Common.Entity.Tuple<int, int, string, Guid>> FindByparticipant(Guid[] participant)
        {
            var sqlQuery = new SimpleQuery<RBD.Client.Common.Entity.Tuple<int, int, string, Guid>>(typeof(vResMarks), QueryLanguage.Sql, string.Format(@"
				SELECT  
					ht.SubjectCode AS X1,
					m.Mark100 AS X2,  		  
					ht.ExamDate AS X3,
					ht.ParticipantFK as X4
				FROM res_Marks m
				JOIN res_HumanTests ht ON m.HumanTestID = ht.HumanTestID
				WHERE ht.ProcessCondition < 100 AND ht.ParticipantFK in ( :pid )
			"));
            sqlQuery.SetParameterList("pid", participant);
            sqlQuery.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<int, int, string, Guid>)));
            return sqlQuery.Execute();
        }
    }
}
