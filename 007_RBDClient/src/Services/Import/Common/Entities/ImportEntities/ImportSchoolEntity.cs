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

        /// <summary>
        /// The school's parent in the tree of the import: its governing body (MOYO);
        /// DataSourceHelper.MassiveId for a school that has none.
        /// </summary>
        public System.Guid ParentId
        {
            get { return Item != null ? Item.Government : DataSource.Helpers.DataSourceHelper.MassiveId; }
        }

        /// <summary>The organisational structure (governing body) the school belongs to.</summary>
        public System.Guid OrgStructureId
        {
            get { return ParentId; }
        }
    }
}
