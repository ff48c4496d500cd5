/*
 * Maps an expert's subject with an optional category, a third-check flag and a CheckForm value. It
 * provides a factory that persists a new link, criteria and SQL lookups, and an in-memory list of
 * subject groups. FindByExpert reads the expert's subjects with raw SQL into ExpertsSubjectsEntity
 * through alias-to-bean mapping. FindAllSubjectsEntityWithoutOpus builds its groups from
 * DatSubjects alone and hits no link table.
 */
namespace RBD.Client.Domain
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using Castle.ActiveRecord;
    using Castle.ActiveRecord.Queries;
    using NHibernate.Criterion;
    using NHibernate.Transform;
    using Common.Entity;
    using Common.Attributes;
    using Dictionaries;
    using Base;
    using RBD.Common.Enums;

    [ActiveRecord("rbd_ExpertsSubjects", Lazy = true)]
    public class RbdExpertsSubjects : BaseGuidKey<RbdExpertsSubjects>
    {
        private Guid id;
        [PrimaryKey(PrimaryKeyType.GuidComb, "ID", UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get { return id; } set { id = value; } }

        private DatSubjects subject;
        [BelongsTo("SubjectCode", NotNull = true)]
        public virtual DatSubjects Subject { get { return subject; } set { subject = value; } }

        private RbdExperts expert;
        [BelongsTo("ExpertID", NotNull = true)]
        public virtual RbdExperts Expert { get { return expert; } set { expert = value; } }

        private RbdcExpertCategories category;
        /// <summary>
        /// NotNull = false makes the category optional. FindByExpert reports a missing one as 1.
        /// </summary>
        [BelongsTo("ExpertCategoryID", NotNull = false)]
        public virtual RbdcExpertCategories Category { get { return category; } set { category = value; } }

        private bool thirdVerifyAcc;
        [NullValidator]
        [Description("Допуск к третьей проверке")]
        [Property]
        public virtual bool ThirdVerifyAcc { get { return thirdVerifyAcc; } set { thirdVerifyAcc = value; } }

        private CheckForm checkForm;

        [Property]
        public virtual CheckForm CheckForm { get { return checkForm; } set { checkForm = value; } }
        
        /// <summary>
        /// Создание объекта взаимосвязи экспертов с предметами
        /// </summary>
        public static RbdExpertsSubjects Create(RbdExperts expert, int subjectCode, int categoryId, bool thirdCheck)
        {
            RbdExpertsSubjects entity = new RbdExpertsSubjects 
            {
                Expert = expert,
                Subject = DatSubjects.Find(subjectCode),
                Category = RbdcDictionary<RbdcExpertCategories>.Find(categoryId),
                ThirdVerifyAcc = thirdCheck                
            };

            entity.Create();

            return entity;
        }

        /// <summary>
        /// Matches on the subject's SubjectCode through the Subject association.
        /// </summary>
        public static RbdExpertsSubjects[] FindBySybject(int subjectId)
        {
            return FindAll(Restrictions.Eq("Subject.SubjectCode", subjectId));
        }

        /// <summary>
        /// The LEFT JOIN keeps links whose subject row is missing, and their SubjectName is null.
        /// COALESCE reports a null ExpertCategoryID as 1.
        /// </summary>
        public static ExpertsSubjectsEntity[] FindByExpert(Guid id)
        {

            var query = @" SELECT 
                             es.SubjectCode,
                             SubjectName, 
                             COALESCE(es.ExpertCategoryID , 1)  AS ExpertCategoryID,
                             es.ThirdVerifyAcc 
                            FROM rbd_ExpertsSubjects es
                            LEFT JOIN dat_Subjects sub ON es.SubjectCode = sub.SubjectCode
                        WHERE es.ExpertID = :ExpertID";

            var hqlQuery = new SimpleQuery<ExpertsSubjectsEntity>(typeof(RbdExpertsSubjects), QueryLanguage.Sql, query);
            hqlQuery.SetParameter("ExpertID", id);
            // AliasToBean fills ExpertsSubjectsEntity properties whose names match the column
            // aliases, so renaming a column breaks the mapping.
            hqlQuery.SetResultTransformer(Transformers.AliasToBean(typeof(ExpertsSubjectsEntity)));

            return hqlQuery.Execute();
        }

        /// <summary>
        /// Loads all subjects, keeps those passing NotOpusSubject and groups them by
        /// SpecializationName. Each group becomes one entry holding all its codes, with the third
        /// check off and the FistCategory category preset. Codes 3 and 8 sharing a name give
        /// SubjectCodes [3, 8] and MinCode 3, and entries are ordered by MinCode.
        /// </summary>
        public static ExpertsToSubjectNameEntity[] FindAllSubjectsEntityWithoutOpus()
        {
            var sub = 
                DatSubjects.FindAll().Where(DatSubjects.NotOpusSubject)
                .GroupBy(c => c.SpecializationName)
                .Select(c => new ExpertsToSubjectNameEntity
                {
                    SubjectCodes = c.Select(x=>x.SubjectCode).ToArray(),
                    MinCode = c.Min(x=>x.SubjectCode),
                    SubjectName = c.Key,
                    ThirdCheckAcc = false,
                    ExpertCategoryId = RbdcExpertCategories.FistCategory,
                    ExpertCategoryName = RbdcDictionary<RbdcExpertCategories>
                                                .Find(RbdcExpertCategories.FistCategory).Name
                })
                .OrderBy(c => c.MinCode)
                .ToArray();
            return sub;
        }
    }
}
