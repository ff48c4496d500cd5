using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    /// <summary>
    /// Import wrapper for a school, with flags for deletions that would affect linked data.
    /// </summary>
    public class ImportSchoolEntity : ImportEntity<SchoolsDto>, IDuplicated, IImportEntity
    {
        public ImportSchoolEntity()
        {
        }

        public ImportSchoolEntity(SchoolsDto item) : base(item)
        {
        }

        public bool DeletedOYWithParticipants { get; set; }

        public bool DeletedOYWithPPE { get; set; }

        public bool DeletedOYWithWorkers { get; set; }

        public bool DeletedOYWithExperts { get; set; }

        /// <summary>
        /// Grouped from the station, worker and expert flags; participants and planning are kept
        /// apart.
        /// </summary>
        public bool DeletedOYWithSbor
        {
            get
            {
                return DeletedOYWithPPE || DeletedOYWithWorkers || DeletedOYWithExperts;
            }
        }

        public bool DeletedOYWithPlanning { get; set; }
    }
}
