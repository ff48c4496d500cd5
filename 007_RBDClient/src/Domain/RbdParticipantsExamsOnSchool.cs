/*
 * Maps the appointment of a participant's exam registration to the school where that exam is
 * taken. Three static readers run their own SQL against this table. The first gathers DTOs for
 * many participants at once, the second checks whether a school has any appointment, and the third
 * lists every essay exam with the participant's registration, school and exam passport data beside
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using RBD.Client.Domain.Base;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Назначение экзамена участника в ОО (ОО, где участник сдаёт экзамен)
    /// </summary>
    [Serializable]
    [ActiveRecord("rbd_ParticipantsExamsOnSchool", Lazy = true)]
    public class RbdParticipantsExamsOnSchool : BaseGuidCreateDate<RbdParticipantsExamsOnSchool>
    {
        /// <summary>
        /// The query keeps the :ids placeholder, which FindHugeData fills for each batch of
        /// participant ids. The participant and the exam come from the joined registration row, not
        /// from the appointment itself.
        /// </summary>
        private const string FindDtoQuery = @"SELECT pes.ParticipantsExamsOnSchoolID AS DtoID,
                    pes.REGION AS Region,
                    pe.ParticipantID AS Participant,
                    pe.ExamGlobalID AS Exam,
                    pes.SchoolID AS School,
                    pes.CreateDate,
                    pes.UpdateDate
                FROM rbd_ParticipantsExamsOnSchool pes
                JOIN rbd_ParticipantsExams pe ON pe.ParticipantsExamsID = pes.ParticipantsExamsID
                WHERE pe.ParticipantID IN (:ids)";

        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ParticipantsExamsOnSchoolID", Generator = PrimaryKeyType.Assigned, UnsavedValue = "00000000-0000-0000-0000-000000000000")]
        public override Guid Id { get; set; }

        [BelongsTo("ParticipantsExamsID", NotNull = true)]
        public virtual RbdParticipantsExams ParticipantExam { get; set; }

        [BelongsTo("SchoolID", NotNull = true)]
        public virtual RbdSchools School { get; set; }

        /// <summary>
        /// Назначения на экзамены в ОО участников participantIds (пачками)
        /// </summary>
        public static List<ParticipantsExamsOnSchoolDto> FindDtoByParticipantIds(IEnumerable<Guid> participantIds)
        {
            // The DTO type, the record type and the id type are given explicitly, so the raw query
            // rows come back as ParticipantsExamsOnSchoolDto.
            return ActiveRecordExtensions.FindHugeData<ParticipantsExamsOnSchoolDto, RbdParticipantsExamsOnSchool, Guid>(participantIds, FindDtoQuery);
        }

        /// <summary>
        /// В ОО назначены экзамены участникам
        /// </summary>
        public static bool IsSchoolLockOnExam(Guid schoolId)
        {
            var query = new ScalarQuery<int>(typeof(RbdParticipantsExamsOnSchool), QueryLanguage.Sql,
                "SELECT COUNT(*) FROM rbd_ParticipantsExamsOnSchool pes WHERE pes.SchoolID = :schoolId");
            query.SetParameter("schoolId", schoolId);
            // Any positive count is enough, so a single appointment in the school yields true, and
            // no appointment yields false.
            return query.Execute() > 0;
        }

        /// <summary>
        /// The essay (Opus) exams with the participant's registration on each and the school it
        /// is written in (ParticipantsExamsID and the school empty, Choose off, where the
        /// participant is not registered); for Guid.Empty simply every essay exam.
        /// </summary>
        public static List<RBD.Client.Common.Entity.SchoolExamSubjectEntity> FindSchoolExamSubjectEntities(Guid participantId)
        {
            // The query starts from dat_Exams and reaches the registration, appointment, school
            // and passports through LEFT JOINs. This keeps every essay exam even when the
            // participant is not registered. For an unregistered exam, COALESCE turns the missing
            // registration id into Guid.Empty and ChooseInt comes out as 0. For Guid.Empty as the
            // participant, no registration matches, so every exam comes back unchosen.
            var query = new SimpleQuery<RBD.Client.Common.Entity.SchoolExamSubjectEntity>(typeof(RbdParticipantsExamsOnSchool), QueryLanguage.Sql, @"
                SELECT COALESCE(pe.ParticipantsExamsID, :empty) as ParticipantsExamsID,
                       pes.ParticipantsExamsOnSchoolID as ParticipantsExamsOnSchoolId,
                       s.SchoolID as SchoolId, s.SchoolName as SchoolName, s.ShortName as ShortName, COALESCE(s.SchoolCode, 0) as SchoolCode,
                       ex.ExamGlobalID as ExamGlobalID, subj.SubjectName as SubjectName, subj.SubjectCode as SubjectCode, ex.ExamDate as ExamDate,
                       w.WaveCode as WaveCode, w.WaveName as WaveName, ex.TestTypeCode as TestTypeCode,
                       CASE WHEN pe.ParticipantsExamsID IS NULL THEN 0 ELSE 1 END as ChooseInt,
                       ep.ExamPassLastPrintDate as ExamPassLastPrintDate, ep.ExamPassStatus as ExamPassStatus,
                       ep2.ExamPassLastPrintDate as ExamPassIssueDate
                FROM dat_Exams ex
                JOIN dat_Subjects subj ON subj.SubjectCode = ex.SubjectCode
                JOIN dat_Waves w ON w.WaveCode = ex.WaveCode
                LEFT JOIN rbd_ParticipantsExams pe ON pe.ExamGlobalID = ex.ExamGlobalID AND pe.ParticipantID = :part
                LEFT JOIN rbd_ParticipantsExamsOnSchool pes ON pes.ParticipantsExamsID = pe.ParticipantsExamsID
                LEFT JOIN rbd_Schools s ON s.SchoolID = pes.SchoolID
                LEFT JOIN rbd_ExamPassport ep ON ep.ParticipantsExamsId = pe.ParticipantsExamsID AND ep.ExamPassStatus < 8
                LEFT JOIN rbd_ExamPassport ep2 ON ep2.ParticipantsExamsId = pe.ParticipantsExamsID AND ep2.ExamPassStatus = 8
                WHERE ex.TestTypeCode = :opus
                ORDER BY ex.ExamDate, subj.SubjectCode");
            query.SetParameter("part", participantId);
            // The same Guid.Empty that may be passed as the participant also fills the
            // registration id of an unregistered exam, giving one "empty" value for both cases.
            query.SetParameter("empty", Guid.Empty);
            // The two passport joins are split by status. Rows with a status below 8 supply the
            // last print date and the status, while the row with status 8 supplies the issue date.
            query.SetParameter("opus", (int)RBD.Common.Enums.TestTypeCode.Opus);
            query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean<RBD.Client.Common.Entity.SchoolExamSubjectEntity>());
            return query.Execute().ToList();
        }
    }
}
