/*
 * Sends seat worker records through usp_SeatingWorkerAuditoryDto_fromXml using the shared
 * batching.
 */
namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    using RBD.Client.Services.SeatingServices.Entity;

    public class ExecuteSeatWorkerStored : StoredMethodSimpleBase<AuditorySeatEntityDto>
    {
        protected override string StoredProcedureName
        {
            get { return "usp_SeatingWorkerAuditoryDto_fromXml"; }
        }
    }
}
