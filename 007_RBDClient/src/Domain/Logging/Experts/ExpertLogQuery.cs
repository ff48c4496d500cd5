/*
 * Builds the SQL that reads every logged state of one expert from rbd_Experts_Log and turns
 * document type, education type and kind, school and government codes into their names. The
 * selected column names match ExpertLogEntity properties. That entity then derives Fio, Document
 * and Gender from Surname, Name, SecondName, DocumentSeries, DocumentNumber and Sex. The expert is
 * chosen by the id given to the constructor.
 */
using System;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Domain.Logging.Workers;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Logging.Experts
{
    /// <summary>
    /// Запрос для получения лога Эксперта
    /// </summary>
    public class ExpertLogQuery : ReportBaseQuery<ExpertLogEntity>
    {
        private Guid _expertId;

        /// <summary>
        /// <see cref="ExpertLogQuery"/>
        /// </summary>
        /// <param name="expertId">Идентификатор эксперта</param>
        public ExpertLogQuery(Guid expertId)
        {
            // Goes through the property, so the value lands in the same field that the [Parameter]
            // getter returns.
            this.ExpertId = expertId;
        }

        /// <inheritdoc/>
        protected override string Query
        {
            get
            {
                // The inner join on rbdc_DocumentTypes leaves out log rows whose DocumentTypeCode
                // has no match. The left joins keep rows and give null names when an education,
                // school or government reference is missing. :ExpertId corresponds to the ExpertId
                // property.
                return
                    @"SELECT e.ExpertCode,
		                    e.Surname,
		                    e.Name,
		                    e.SecondName,
		                    e.DocumentSeries,
		                    e.DocumentNumber,
		                    dt.DocumentTypeName,
		                    e.Sex,
		                    et.EduTypeName,
		                    ek.EduKindName,
		                    e.Seniority,
		                    e.PrecedingYear,
		                    e.BirthYear,
		                    e.Positions,
		                    sc.SchoolName,
		                    e.NotSchoolJob,
		                    e.ThirdVerifyAcc,
		                    g.GovernmentName,
		                    e.InConflictCommission,
		                    e.Qualification,
		                    e.HistoryDate,
		                    e.AppName,
		                    e.AppLogin,
		                    e.ActionType,
		                    e.ComputerName,
		                    e.ComputerLogin
                    FROM rbd_Experts_Log e
                    JOIN rbdc_DocumentTypes dt ON dt.DocumentTypeCode = e.DocumentTypeCode
                    LEFT JOIN rbdc_EducationTypes et ON et.EduTypeID = e.EduTypeFK
                    LEFT JOIN rbdc_EducationKinds ek ON ek.EduKindID = e.EduKindFK
                    LEFT JOIN rbd_Schools sc ON sc.SchoolID = e.SchoolID
                    LEFT JOIN rbd_Governments g ON g.GovernmentID = e.GovernmentID
                    WHERE e.ExpertID = :ExpertId";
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
    }
}
