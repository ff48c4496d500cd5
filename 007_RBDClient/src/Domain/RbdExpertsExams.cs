/*
 * Maps the link between an expert and an exam, with finders that return either entities through
 * criteria or ExpertsExamsDto rows through raw SQL. Both SQL templates leave the WHERE condition
 * as {0}. When a list of Guids is bound as :ids, FindHugeData runs the query. Exam ids are instead
 * written into the SQL text as a comma list. Every finder returns an empty result for empty input
 * without querying.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using Common.Entity;
    using NHibernate.Criterion;
    using Base;
    using TORNETOR.Client.Dto;

    [ActiveRecord("rbd_ExpertsExams", Lazy=true)]
    public class RbdExpertsExams : BaseGuidCreateDate<RbdExpertsExams>
    {
        /// <summary>
        /// Reads rbd_ExpertsExams alone, so rows appear even if the expert row is missing.
        /// </summary>
        private const string FindDtoAll_Query =
            @"SELECT 
                ID as DtoID,
                ExpertID as Expert,                    
                ExamGlobalID as Exam,
                REGION as Region,
                CreateDate,
                UpdateDate
			FROM rbd_ExpertsExams
            WHERE {0}";

        /// <summary>
        /// Inner-joins to experts and their schools. A link is returned only when both the expert
        /// and the school exist, and the school's GovernmentID can be filtered on.
        /// </summary>
        private const string ExpertExamsDtoQuery =
            @"
                SELECT 
                    ee.ID as DtoID,
                    ee.ExpertID as Expert,
                    ee.ExamGlobalID as Exam,
                    ee.REGION as Region,
                    ee.CreateDate,
                    ee.UpdateDate                    
				FROM rbd_ExpertsExams ee
                    JOIN rbd_Experts e ON e.ExpertID = ee.ExpertID
                    JOIN rbd_Schools s ON s.SchoolID = e.SchoolID
                WHERE {0}";

        private Guid id;
        [PrimaryKey(PrimaryKeyType.GuidComb, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get { return id; } set { id = value; } }

        private RbdExperts expert;
        [BelongsTo("ExpertID", Lazy = FetchWhen.Immediate, NotNull = true)]
        public virtual RbdExperts Expert { get { return expert; } set { expert = value; } }

        private DatExams exam;
        [BelongsTo("ExamGlobalID", Lazy = FetchWhen.Immediate, NotNull = true)]
        public virtual DatExams Exam { get { return exam; } set { exam = value; } }

        public static RbdExpertsExams[] FindByExpert(Guid expertid)
        {
            return FindAll(Restrictions.Eq("Expert.Id", expertid));
        }

        /// <summary>
        /// Criteria match on the exam's ExamGlobalID through the Exam association.
        /// </summary>
        public static RbdExpertsExams[] FindByExam(int examid)
        {
            return FindAll(Restrictions.Eq("Exam.ExamGlobalID", examid));
        }

        public static RbdExpertsExams[] FindByExam(int[] exams)
        {
            // An empty array returns an empty result rather than building an IN criterion with no
            // values.
            if (exams.Length == 0)
                return new RbdExpertsExams[0];
            return FindAll(Restrictions.In("Exam.ExamGlobalID", exams));
        }

        public static List<ExpertsExamsDto> FindDtoAllByExperts(IEnumerable<Guid> expertsIds)
        {
            if (!expertsIds.Any())
            {
                return new List<ExpertsExamsDto>();
            }

            var query = string.Format(FindDtoAll_Query, "ExpertID IN (:ids)");
            return ActiveRecordExtensions.FindHugeData<ExpertsExamsDto, RbdExpertsExams, Guid>(expertsIds, query);
        }        

        /// <summary>
        /// Government ids are bound as :ids, while exam ids are formatted into the text. Exams 5
        /// and 7 give "ee.ExamGlobalID IN (5, 7)". Either list being empty returns an empty list.
        /// </summary>
        public static List<ExpertsExamsDto> FindDtoAllByGovernmentsExams(IEnumerable<Guid> governmentsIds, IEnumerable<int> examsIds)
        {
            if(!examsIds.Any() || !governmentsIds.Any())
            {
                return new List<ExpertsExamsDto>();
            }

            var query = string.Format(ExpertExamsDtoQuery, string.Format("s.GovernmentID IN (:ids) AND ee.ExamGlobalID IN ({0})", string.Join(", ", examsIds.Select(c => c.ToString()).ToArray())));
            return ActiveRecordExtensions.FindHugeData<ExpertsExamsDto, RbdExpertsExams, Guid>(governmentsIds, query);
        }

        /// <summary>
        /// No parameters are left in the query, so it runs through FindByQuery instead of
        /// FindHugeData.
        /// </summary>
        public static List<ExpertsExamsDto> FindDtoAllByExams(
            IEnumerable<int> examsIds)
        {
            if (!examsIds.Any())
            {
                return new List<ExpertsExamsDto>();
            }

            var query = string.Format(ExpertExamsDtoQuery, string.Format("ee.ExamGlobalID IN ({0})", 
                string.Join(", ", examsIds.Select(c => c.ToString()).ToArray())));
            return ActiveRecordExtensions.FindByQuery<ExpertsExamsDto, RbdExpertsExams>(query);
        }

        /// <summary>
        /// Same filter as FindDtoAllByExperts but through the joined template, so links whose
        /// expert or school row is absent are dropped.
        /// </summary>
        public static List<ExpertsExamsDto> FindAllByExperts(IEnumerable<Guid> expertsIds)
        {
            if (!expertsIds.Any())
            {
                return new List<ExpertsExamsDto>();
            }

            string query = string.Format(ExpertExamsDtoQuery, "ee.ExpertID IN (:ids)");
            return ActiveRecordExtensions.FindHugeData<ExpertsExamsDto, RbdExpertsExams, Guid>(expertsIds, query);
        }
    }
}
