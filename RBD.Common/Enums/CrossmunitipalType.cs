/*
 * Flag set in which None is 0 and every other member is its own power of two, from 1 to 32768.
 * Members combine with | and are tested with EnumExtensions.ContainsFlag.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum CrossmunitipalType
    {
        None = 0,
        NotOwn = 1,
        WithinGovernment = 2,
        PeToPe = 4,
        WeToPe = 8,
        Excluded = 16,
        MovedOut = 32,
        MovedWorkerOut = 64,
        AuditoryBetweenMuInBuilding = 128,
        Basis = 256,
        BrspFromCerFounded = 512,
        IsWorkerOnStation = 1024,
        Publication = 2048,
        Удалённые = 4096,
        MovedWorker = 8192,
        Participants = 16384,
        Workers = 32768
    }
}
