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
        MovedOut = 16,
        MovedWorkerOut = 32,
        AuditoryBetweenMuInBuilding = 64,
        Basis = 128,
        BrspFromCerFounded = 256,
        Excluded = 512,
        IsWorkerOnStation = 1024,
        Publication = 2048,
        Удалённые = 4096,
        MovedWorker = 8192,
        Participants = 16384,
        Workers = 32768
    }
}
