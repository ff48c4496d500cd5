using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum DeletionType
    {
        DeletionByParticipant = 1,
        DeletionByStation = 2,
        ByCorrection = 4,
        DeletionByStationExam = 8,
        DeletionByRelation = 16,
        DeletionBySchool = 32,
        DeletionByArea = 64,
        DeletionByExpert = 128,
        DeletionByGovernment = 256,
        DeletionByStationExamAuditory = 512,
        ByStationReplaced = 1024,
        DeletionByWorkerOnStation = 2048,
        DeletionByAuditorium = 4096,
        DeletionByParticipantExam = 8192,
        DeletionByParticipantExamOnStation = 16384,
        DeletionByPCenter = 32768,
        DeletionByWorker = 65536
    }
}
