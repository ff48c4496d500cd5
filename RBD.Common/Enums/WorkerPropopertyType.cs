namespace RBD.Common.Enums
{
    public enum WorkerPropopertyType
    {
        Gve = 1,
        NeedCertificate = 2,
        RegisterOsnaz = 3,
        Snils = 4,
        WorkerRole = 5
    }
}
