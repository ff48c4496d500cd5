/*
 * Builds a report query for experts already assigned to one exam, optionally narrowed to chosen
 * areas and municipal bodies. The constructor reads the exam's subject, date and global id from
 * DatExams and keeps the id arrays. BeforeGetQuery then chooses the optional WHERE fragments for
 * the {0} and {1} slots of Query, whose :name placeholders use the names of the [Parameter]
 * properties. Each result row is one expert with school and education names, the third-check flag
 * for the exam's subject and a count of the expert's exam assignments.
 */
using System;
using System.Linq;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Experts
{
    /// <summary>
    /// Поиск уже назначенных экспертов по параметрам
    /// </summary>
    public class AllAppointedExperts : ReportBaseQuery<ExpertEntity>
    {
        /// <summary>
        /// examId must be found by DatExams.Find, because the subject, date and global id all come
        /// from that exam. ateIds and msuIds must not be null, since BeforeGetQuery calls Any() on
        /// them.
        /// </summary>
        public AllAppointedExperts(int examId, Guid[] ateIds, Guid[] msuIds)
        {
            Subject = DatExams.Find(examId).SubjectCode.SubjectCode;
            
            CodeMsu = msuIds;
            CodeAte = ateIds;
            
            ExamDate = DatExams.Find(examId).ExamDate;
            ExamGlobalID = DatExams.Find(examId).ExamGlobalID;
        }
        
        /// <summary>
        /// Идентификатор экзамена
        /// </summary>
        [Parameter]
        public int ExamGlobalID { get; private set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        [Parameter]
        public string ExamDate { get; private set; }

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

        protected override string Query
        {
            get
            {
                // ee limits experts to this exam, while ee1 joins every assignment of the same
                // expert. Grouping by the expert columns collapses the ee1 rows, so ExamsCount is
                // the expert's total number of assignments. For example, an expert set on this
                // exam and two others gives three ee1 rows and ExamsCount 3. ThirdVerifyAcc comes
                // from a subquery on the exam's subject, with a null flag read as 0.
                return
                    @"select  e.ExpertCode as ExpertCode,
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
                                (
									SELECT  								
										CAST(COALESCE( ThirdVerifyAcc , 0) AS BIT) as ThirdVerifyAcc
									FROM rbd_ExpertsSubjects es
									WHERE  es.ExpertID  =e.ExpertID AND es.SubjectCode = :Subject									
                                )
                                as ThirdVerifyAcc,
                                COUNT(ee1.ExamGlobalID) as ExamsCount
                        from    rbd_Experts AS e                                
                                join rbd_ExpertsExams as ee ON e.ExpertID = ee.ExpertID
                                join rbd_ExpertsExams as ee1 ON e.ExpertID = ee1.ExpertID
			                    JOIN dat_Exams ex ON ee.ExamGlobalID = ex.ExamGlobalID
                                left join rbdc_EducationTypes as et on e.EduTypeFK = et.EduTypeID
                                left join rbdc_EducationKinds as ek on e.EduKindFK = ek.EduKindID
                                left join rbd_Schools sc ON e.SchoolID = sc.SchoolID
                        where   e.IsDeleted = 0 AND ex.ExamDate = :ExamDate and ee.ExamGlobalID = :ExamGlobalID {0} {1}
                        GROUP BY e.ExpertCode,
                                e.ExpertID,
                                e.Surname,
                                e.Name,
                                e.SecondName,
                                et.EduTypeName,
                                ek.EduKindName,
                                e.Positions,
                                e.NotSchoolJob,
                                sc.SchoolName,
                                e.PrecedingYear,
                                ThirdVerifyAcc";
            }
        }

        protected override void BeforeGetQuery()
        {
            // The area filter goes into slot {0} only when at least one area id was given. Slot
            // {1} does the same for municipal body ids.
            SetStrParam(0, CodeAte.Any(), 
                @" and sc.AreaFK in (:CodeAte) ");
            
            SetStrParam(1, CodeMsu.Any(),
                @" and sc.GovernmentID in (:CodeMsu) ");
        }
    }
}
