using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Common.Entities.ImportEntities
{
    /// <summary>
    /// Import wrapper for a participant, with flags for changes that need attention.
    /// </summary>
    public class ImportParticipantEntity : ImportEntity<ParticipantsDto>, IDuplicated, IImportEntity
    {
        public ImportParticipantEntity()
        {
        }

        public ImportParticipantEntity(ParticipantsDto item) : base(item)
        {
        }

        /// <summary>
        /// Deleted exams or critical planning changes count as a deletion hidden inside the record.
        /// </summary>
        public override bool HasHiddenDeletion
        {
            get
            {
                return ParticipantWithDeletedExams || CryticalPlanningChanges;
            }
        }

        public bool ParticipantWithDeletedExams { get; set; }

        public bool ParticipantWithoutExams { get; set; }

        public bool ParticipantPersonalDataChanged { get; set; }

        public bool RegistrationCancellation { get; set; }

        public bool HasDeletedFbsExamCertificates { get; set; }

        /// <summary>
        /// The echelon of the participant's processing; a regional import offers the first echelon
        /// for choice. Every participant is in the first one unless marked otherwise.
        /// </summary>
        public int EcheloonNumber { get; set; } = 1;

        public override bool HasCrytical
        {
            get
            {
                // Hidden records never count as critical, whatever their flags.
                return
                    !IsHidden &&
                    (IsBroken || IsDeleted || ParticipantWithDeletedExams);
            }
        }

    }
}
