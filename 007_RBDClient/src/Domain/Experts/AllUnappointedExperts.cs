/*
 * Builds a report query for experts not yet assigned to the given exam, with optional filters on
 * subject, area, municipal body and voice check form. The constructor stores the flags and id
 * arrays and reads the exam's subject from DatExams. BeforeGetQuery decides which fragments fill
 * the four slots of Query.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Experts
{
    /// <summary>
    /// Поиск не назначенных экспертов по параметрам
    /// </summary>
    public class AllUnappointedExperts : ReportBaseQuery<ExpertEntity>
    {
        /// <summary>
        /// msuIds and ateIds must not be null, since BeforeGetQuery calls Any() on them. ExamId
        /// feeds the :ExamId placeholder that excludes experts already assigned to the exam.
        /// </summary>
        public AllUnappointedExperts(int examId, Guid[] ateIds, Guid[] msuIds, bool accordingPositionOnly, bool checkVoiceAllowed)
        {
            AccordingPositionOnly = accordingPositionOnly;            
            Subject = DatExams.Find(examId).SubjectCode.SubjectCode;
            
            CodeMsu = msuIds;
            CodeAte = ateIds;
            ExamId = examId;

            CheckVoiceAllowed = checkVoiceAllowed;
        }

        /// <summary>
        /// Искать только тех, которые разрешены для устного экзамена.
        /// </summary>
        [Parameter]
        public bool CheckVoiceAllowed { get; private set; }

        /// <summary>
        /// Идентификатор экзамена
        /// </summary>
        [Parameter]
        public int ExamId { get; private set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        [Parameter]
        public int Subject { get; private set; }

        /// <summary>
        /// Список кодов МСУ
        /// </summary>
        [Parameter]
        public Guid[] CodeMsu { get; private set; }     

        /// <summary>
        /// Список кодов АТЕ
        /// </summary>
        [Parameter]
        public Guid[] CodeAte { get; private set; }

        /// <summary>
        /// Учитывать ли прежний опыт проведения ГИА
        /// </summary>
        [Parameter]
        public bool AccordingPositionOnly { get; private set; }

        protected override void BeforeGetQuery()
        {
            // es is a left join, so without this fragment experts with no row for the subject
            // still appear, with ThirdVerifyAcc 0. Adding the es.SubjectCode condition drops them.
            SetStrParam(0, AccordingPositionOnly,
                @" and es.SubjectCode = :Subject ");

            SetStrParam(1, CodeAte.Any(),
                @" and sc.AreaFK in (:CodeAte) ");

            SetStrParam(2, CodeMsu.Any(),
                @" and sc.GovernmentID in (:CodeMsu) ");

            // FormatWith writes the integer value of CheckForm.Voice straight into the SQL text,
            // so this fragment has no bound parameter. Together with the es join, it keeps only
            // experts whose row for this subject has the voice check form.
            SetStrParam(3, CheckVoiceAllowed,
                @" and es.CheckForm = {0} ".FormatWith((int) CheckForm.Voice));                                
        }

        protected override string Query
        {
            get
            {
                // The left join to t, combined with the IS NULL test, keeps only experts with no
                // assignment to this exam. ExamsCount counts all of their assignments through a
                // separate subquery, so the exclusion join does not reduce it.
                return
                    @"
				select 
					e.ExpertCode as ExpertCode,
					e.ExpertID as ExpertID,
					e.Surname,
					e.Name,
					e.SecondName,
					et.EduTypeName as EducationType,
					ek.EduKindName as EducationKind,					
					e.Positions,
					e.NotSchoolJob as NotSchoolJob,
					sc.SchoolName as SchoolName,					
					e.PrecedingYear,
					CAST(COALESCE( es.ThirdVerifyAcc , 0) AS BIT) as ThirdVerifyAcc, 
					(select count(*) from rbd_ExpertsExams as eex where eex.ExpertID = e.ExpertID) as ExamsCount
				from
					rbd_Experts AS e						
					left join rbd_ExpertsExams t on t.ExpertID = e.ExpertID and t.ExamGlobalID in (:ExamId)					
					left join rbdc_EducationTypes as et on e.EduTypeFK = et.EduTypeID
					left join rbdc_EducationKinds as ek on e.EduKindFK = ek.EduKindID		
					left join rbd_Schools sc ON e.SchoolID = sc.SchoolID
                    left join rbd_ExpertsSubjects as es on es.ExpertID = e.ExpertID and es.SubjectCode = :Subject			
				where
					e.IsDeleted = 0 and t.ExpertID is null {0} {1} {2} {3}
				";
            }
        }   
    }
}
