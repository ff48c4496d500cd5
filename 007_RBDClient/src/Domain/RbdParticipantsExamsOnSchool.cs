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
            return query.Execute() > 0;
        }
    }
}
