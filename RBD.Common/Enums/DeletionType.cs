using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum DeletionType
    {
        DeletedByParticipant = 1,
        ByCorrection = 2,
        Event = 4,
        StatiionsExams = 8,
        ParentSchool = 16,
        ByStationReplaced = 32,
        ParentByDeleted = 64,
        DeletedByArea = 128,
        DeletionByArea = 256,
        DeletionByAuditorium = 512,
        DeletionByExpert = 1024,
        DeletionByGovernment = 2048,
        DeletionByParticipant = 4096,
        DeletionByParticipantExam = 8192,
        DeletionByParticipantExamOnStation = 16384,
        DeletionByPCenter = 32768,
        DeletionByRelation = 65536,
        DeletionBySchool = 131072,
        DeletionByStation = 262144,
        DeletionByStationExam = 524288,
        DeletionByStationExamAuditory = 1048576,
        DeletionByWorker = 2097152,
        DeletionByWorkerOnStation = 4194304,
        Experts = 8388608,
        GovernmentDeleted = 16777216,
        StationExamAuditory = 33554432,
        ByDeletedValue = 67108864,
        ByWorkerOnStation = 134217728,
        ParentToChildByDeleted = 268435456
    }
}
