/*
 * Collects planning data for import as eight typed lists of import entities, one per kind of
 * station, exam, participant, worker, auditory, place and expert record. The constructor starts
 * every list empty, so the counts work on a fresh instance. ItemsCount gives the raw total size,
 * and GetCount counts the entries that match a caller's predicate across all eight lists.
 */
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.DataSource
{
    public class PlanningSource
    {
        #region Constructors

        /// <summary>
        /// Every list is created here, so a new instance reports zero from both counts; a list
        /// later set to null through its setter makes them throw.
        /// </summary>
        public PlanningSource()
        {
            SE = new List<ImportEntity<StationsExamsDto>>();
            SEP = new List<ImportEntity<StationsExamsPropertiesDto>>();
            PEOS = new List<ImportEntity<ParticipantsExamsOnStationDto>>();
            SWOE = new List<ImportEntity<StationWorkerOnExamDto>>();
            SEA = new List<ImportEntity<StationExamAuditoryDto>>();
            PEPS = new List<ImportEntity<ParticipantsExamPlacesOnStationDto>>();
            PVEPS = new List<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>>();
            EE = new List<ImportEntity<ExpertsExamsDto>>();
        }

        #endregion

        #region Properties

        public List<ImportEntity<StationsExamsDto>> SE { get; set; }
        public List<ImportEntity<StationsExamsPropertiesDto>> SEP { get; set; }
        public List<ImportEntity<ParticipantsExamsOnStationDto>> PEOS { get; set; }
        public List<ImportEntity<StationWorkerOnExamDto>> SWOE { get; set; }
        public List<ImportEntity<StationExamAuditoryDto>> SEA { get; set; }
        public List<ImportEntity<ParticipantsExamPlacesOnStationDto>> PEPS { get; set; }
        public List<ImportEntity<ParticipantsVerbalExamPlacesOnStationDto>> PVEPS { get; set; }
        public List<ImportEntity<ExpertsExamsDto>> EE { get; set; }

        /// <summary>
        /// For example, three SE entries plus two EE entries and all other lists empty gives 5.
        /// </summary>
        public int ItemsCount
        {
            get
            {
                // Sums all eight lists, SEP included, as GetCount does.
                return SE.Count + SEP.Count + PEOS.Count + SWOE.Count + SEA.Count + PEPS.Count + PVEPS.Count + EE.Count;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// OfType presents each typed list as IImportEntity so that one predicate serves all eight
        /// lists. OfType also skips null entries, so GetCount(_ =&gt; true) can be less than
        /// ItemsCount when a list holds nulls.
        /// </summary>
        public int GetCount(System.Func<IImportEntity, bool> express)
        {
            return SE.OfType<IImportEntity>().Count(express)
                   + SEP.OfType<IImportEntity>().Count(express)
                   + PEOS.OfType<IImportEntity>().Count(express)
                   + SWOE.OfType<IImportEntity>().Count(express)
                   + SEA.OfType<IImportEntity>().Count(express)
                   + PEPS.OfType<IImportEntity>().Count(express)
                   + PVEPS.OfType<IImportEntity>().Count(express)
                   + EE.OfType<IImportEntity>().Count(express);
        }

        #endregion

    }
}
