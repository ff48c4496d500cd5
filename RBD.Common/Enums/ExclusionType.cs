/*
 * Flag set of exclusion states in which None is 0 and each of the other 25 members is its own
 * power of two, from 1 up to 16777216 (bit 24), so any combination fits in an int. No member has a
 * [Description], so GetDescription on a combination such as Parent | Excluded (2 + 8192 = 8194),
 * which matches no single member, goes through GetFlagsDescription and returns those two names
 * joined by a comma.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum ExclusionType
    {
        None = 0,
        ExclusionOfParticipants = 1,
        Parent = 2,
        ExclusionOfStations = 4,
        ExclusionOfWorker = 8,
        MustBeLoaded = 16,
        ExclusionOfParticipant = 32,
        ExclusionOfType = 64,
        ExclusionOfAccompany = 128,
        ExclusionOfExpert = 256,
        AutoExcludeBySWOE = 512,
        ExclusionByTypeOfExam = 1024,
        ExclusionOfParticipantLocation = 2048,
        CustomExclusion = 4096,
        Excluded = 8192,
        ExclusionFromExpertsReserve = 16384,
        LockedForExclusion = 32768,
        ParentItemRequired = 65536,
        ParticipantNotImported = 131072,
        AutoIncludeBySWOE = 262144,
        LocationIsBroken = 524288,
        Unexcluded = 1048576,
        AutoManuallyDeleteProcess = 2097152,
        NestedByAutoFilterByExam = 4194304,
        NestedByAutoFilterByType = 8388608,
        ParentSchoolWasLockedInInterface = 16777216
    }
}
