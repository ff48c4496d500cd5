/*
 * Builds the SQL that reads the subject log of one expert, limited to subjects of the EGE test
 * type. Each row holds a subject code and the shared audit columns and is read into a
 * SpecializationLogEntity.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Logging.Workers;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Experts
{
    /// <summary>
    /// Запрос для получения лога Специализации Эксперта
    /// </summary>
    public class ExpertSubjectsLogQuery : ReportBaseQuery<SpecializationLogEntity>
    {
        /// <summary>
        /// Backing field for ExpertId. The constructor sets it, and the public setter can still
        /// change it.
        /// </summary>
        private Guid _expertId;

        /// <summary>
        /// <see cref="ExpertSubjectsLogQuery"/>
        /// </summary>
        /// <param name="expertId">Идентификатор эксперта</param>
        public ExpertSubjectsLogQuery(Guid expertId)
        {
            this.ExpertId = expertId;
        }

        /// <inheritdoc/>
        protected override string Query
        {
            get
            {
                // The inner join with dat_Subjects does two things: it filters by test type, and
                // it drops log rows whose subject code is absent from dat_Subjects. :ExpertId and
                // :EgeTestTypeCode correspond to the two [Parameter] properties, and the second is
                // fixed to Ege.
                return
                    @"SELECT es.SubjectCode,
		                es.HistoryDate,
		                es.AppName,
		                es.AppLogin,
		                es.ActionType,
		                es.ComputerName,
		                es.ComputerLogin
                FROM dbo.rbd_ExpertsSubjects_Log es
                JOIN dat_Subjects s ON s.SubjectCode = es.SubjectCode
                WHERE es.ExpertID = :ExpertId
	                AND s.TestTypeCode = :EgeTestTypeCode";
            }
        }

        /// <summary>
        /// Идентификатор эксперта
        /// </summary>
        [Parameter]
        public Guid ExpertId
        {
            get { return _expertId; }
            set { _expertId = value; }
        }

        /// <summary>
        /// Код типа теста - ЕГЭ
        /// </summary>
        [Parameter]
        public TestTypeCode EgeTestTypeCode { get; } = TestTypeCode.Ege;
    }
}
