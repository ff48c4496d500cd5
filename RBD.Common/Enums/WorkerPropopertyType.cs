namespace RBD.Common.Enums
{
    public enum WorkerPropopertyType
    {
        // The station worker queries read rbd_StationWorkerProperties: PropertyType 1 is the
        // certificate need, 3 the role, 5 the SNILS.
        NeedCertificate = 1,
        Gve = 2,
        WorkerRole = 3,
        RegisterOsnaz = 4,
        Snils = 5
    }
}
