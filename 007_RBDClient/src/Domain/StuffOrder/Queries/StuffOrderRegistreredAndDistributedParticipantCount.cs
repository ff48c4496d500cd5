/*
 * Counts one exam's registrations of participants with DeleteType 0 and how many of them are
 * distributed to a station, returning both in one entity.
 */
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.StuffOrder.Queries
{
    public class StuffOrderRegistreredAndDistributedParticipantCount : ScalarQueryObjectBase<StuffOrderRegistreredAndDistributedParticipantCountEntity>   
    {
        public StuffOrderRegistreredAndDistributedParticipantCount(int examGlobalId)
        {
            ExamGlobalId = examGlobalId;
        }

        protected override string GetQuery()
        {
            // The LEFT JOIN keeps undistributed registrations in COUNT(*), while
            // COUNT(peos.ParticipantsExamsOnStationID) skips their NULLs. For example, 10
            // registrations with 7 distributed give 10 and 7. A registration with two distribution
            // rows counts twice in both.
            return @"SELECT COUNT(*) RegisteredCount, 
	                    COUNT(peos.ParticipantsExamsOnStationID) DistributedCount
                     FROM rbd_ParticipantsExams pe
					 JOIN dbo.rbd_Participants p ON p.ParticipantID = pe.ParticipantID
                     LEFT JOIN rbd_ParticipantsExamsOnStation peos ON peos.ParticipantsExamsID = pe.ParticipantsExamsID
                     WHERE pe.ExamGlobalID = :ExamGlobalId
						AND p.DeleteType = 0";
        }

        [Parameter]
        public int ExamGlobalId { get; private set; }
    }

    public class StuffOrderRegistreredAndDistributedParticipantCountEntity
    {
        public int RegisteredCount { get; set; }

        public int DistributedCount { get; set; }
    }
}
