/*
 * Holds one subject-code history row for a station worker, plus the inherited log fields.
 */
namespace RBD.Client.Domain.Logging.Workers
{
    public class SpecializationLogEntity : BaseLogEntity
    {
        public int SubjectCode { get; set; }
    }
}
