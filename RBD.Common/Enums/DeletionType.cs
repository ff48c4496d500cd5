/*
 * Flag set of deletion reasons, each a distinct power of two from 1 to 65536. There is no 0
 * member, so GetDescription on an empty combination falls through to GetFlagsDescription, which
 * finds no zero field and returns an empty string.
 */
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
        DeletionByWorker = 16,
        DeletionByRelation = 32,
        DeletionBySchool = 64,
        DeletionByArea = 128,
        DeletionByExpert = 256,
        DeletionByGovernment = 512,
        DeletionByParticipantExam = 1024,
        DeletionByStationExamAuditory = 2048,
        ByStationReplaced = 4096,
        DeletionByWorkerOnStation = 8192,
        DeletionByAuditorium = 16384,
        DeletionByParticipantExamOnStation = 32768,
        DeletionByPCenter = 65536
    }
}
