using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum ExclusionType : long
    {
        None = 0,
        Undefined = 0,
        Parent = 1L << 0,
        EditngStatus = 1L << 1,
        User = 1L << 2,
        Planning = 1L << 3,
        StationWorker = 1L << 4,
        MustBeLoadedBecauseOfParent = 1L << 5,
        Participant = 1L << 6,
        ExclusionOfParticipants = 1L << 7,
        AutoExcludeBySWOE = 1L << 8,
        NotFound = 1L << 9,
        Expert = 1L << 10,
        Auditorium = 1L << 11,
        CustomExclusion = 1L << 12,
        Excluded = 1L << 13,
        ExclusionByTypeOfExam = 1L << 14,
        ExclusionOfAccompany = 1L << 15,
        LockedForExclusion = 1L << 16,
        ParentItemRequired = 1L << 17,
        ParticipantNotImported = 1L << 18,
        School = 1L << 19,
        AutoIncludeBySWOE = 1L << 20,
        Exams = 1L << 21,
        ExclusionFromExpertsReserve = 1L << 22,
        ExclusionOfExpert = 1L << 23,
        ExclusionOfParticipant = 1L << 24,
        ExclusionOfParticipantLocation = 1L << 25,
        ExclusionOfStations = 1L << 26,
        ExclusionOfType = 1L << 27,
        ExclusionOfWorker = 1L << 28,
        LocationIsBroken = 1L << 29,
        MustBeLoaded = 1L << 30,
        Reserved = 1L << 31,
        Unexcluded = 1L << 32,
        AutoManuallyDeleteProcess = 1L << 33,
        ByType = 1L << 34,
        IsRequeredToImport = 1L << 35,
        LockedLoadedAuditorium = 1L << 36,
        NestedByAutoFilterByExam = 1L << 37,
        NestedByAutoFilterByType = 1L << 38,
        ParentSchoolWasLockedInInterface = 1L << 39
    }
}
