/*
 * Wraps a StationsDto for import and combines caller-set flags about the station's auditoriums
 * with the base import state. Hidden deletion is reported when auditoriums were deleted or
 * planning changed critically. A critical state comes from the base rule or from deleted
 * auditoriums, but only while the entity is not hidden.
 */
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    public class ImportStationEntity : ImportEntity<StationsDto>, IDuplicated, IImportEntity
    {
        public ImportStationEntity()
        {
        }

        public ImportStationEntity(StationsDto item) : base(item)
        {
        }

        public override bool HasHiddenDeletion
        {
            get
            {
                return PPEWithDeletedAuditoriums || CryticalPlanningChanges;
            }
        }

        public bool WithIncorrectedAuditoriums { get; set; }

        public bool PPEWithoutAuditoriums { get; set; }

        public bool PPEWithDeletedAuditoriums { get; set; }

        public override bool HasCrytical
        {
            get
            {
                // IsHidden is checked first, so a hidden station is never critical, even when the
                // base rule alone would say it is.
                return !IsHidden && (base.HasCrytical || PPEWithDeletedAuditoriums);
            }
        }

        public override bool IsChanged
        {
            get
            {
                return base.IsChanged;
            }
            set
            {
                base.IsChanged = value;
            }
        }
    }
}
