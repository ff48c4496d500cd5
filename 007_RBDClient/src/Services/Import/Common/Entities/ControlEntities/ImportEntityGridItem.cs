/*
 * Holds one import row as mutable properties with no logic of their own: an identity, selection
 * and disabled flags, error text, an object type, a code and name, and a long set of per-category
 * values, all kept as strings.
 */
using System;
using RBD.Common.Enums;
namespace RBD.Client.Services.Import.Common.Entities.ControlEntities
{
    public class ImportEntityGridItem
    {
        /// <summary>
        /// Nullable, so a row can hold a third, unset state besides true and false; it starts as
        /// null.
        /// </summary>
        public bool? Choose { get; set; }
        public bool UncheckNeeded { get; set; }
        /// <summary>
        /// Defaults to Guid.Empty until assigned; nothing here checks it for uniqueness.
        /// </summary>
        public Guid Id { get; set; }
        public bool IsDisabled { get; set; }
        /// <summary>
        /// Free text rather than a list; it is null until set, and nothing in this class ties it to
        /// HasCrytical.
        /// </summary>
        public string Errors { get; set; }
        public bool HasCrytical { get; set; } 
        /// <summary>
        /// Starts at the enum's zero value when not set.
        /// </summary>
        public MainTreeType ImportObjectType { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Kept as a string, like every category field below, so it holds whatever text the caller
        /// writes, not a number this class can add up or validate.
        /// </summary>
        public string Count { get; set; }
        //изменения
        public string New { get; set; }
        public string Changed { get; set; }
        public string DbEqualented { get; set; }
        public string Deleted { get; set; }
        public string Broken { get; set; }
        public string Format { get; set; }
        public string Obsolete { get; set; }
        public string BlockedByDate { get; set; }
        public string CodeChanged { get; set; }
        public string CodeNonUnique { get; set; }
        public string CryticalPlanningChanges { get; set; }
        public string Excluded { get; set; }
        public string DeletedOYWithParticipants { get; set; }
        public string DeletedOYWithSbor { get; set; }
        public string DeletedOYWithPlanning { get; set; }
        public string ParticipantWithDeletedExams { get; set; }
        public string ParticipantWithoutExams { get; set; }
        public string ParticipantPersonalDataChanged { get; set; }
        public string RegistrationCancellation { get; set; }
        public string WithIncorrectedAuditoriums { get; set; }
        public string PPEWithDeletedAuditoriums { get; set; }
        public string PPEWithoutAuditoriums { get; set; }
        public string WorkerWithoutSpec { get; set; }
        public string WorkerWithChangedPersData { get; set; }
        public string DeletedPlannedInPPE { get; set; }
        public string SWOSCount { get; set; }
        public string ExpertWithoutSpec { get; set; }
        public string ExpertWithChangedPersData { get; set; }
        public string PEPSCount { get; set; }
        public string PVEPSCount { get; set; }
        public string PEOSCount { get; set; }
        public string SWOECount { get; set; }
        public string SEACount { get; set; }
        public string SECount { get; set; }
        public string EECount { get; set; }
        public string DeletedPEOS { get; set; }
        public string DeletedSWOE { get; set; }
        public string DeletedSEA { get; set; }
        public string DeletedEE { get; set; }
        public string NeededToDeletePEPS { get; set; }
        public string ExportedToPPE { get; set; }
        public string PEPSDeleted { get; set; }
        public string PEPSWithChangedPlanning { get; set; }
        public string PlanningNew { get; set; }
        public string ChangedPEOS { get; set; }
        public string ChangedSWOE { get; set; }
        public string PEPSNew { get; set; }
        /// <summary>
        /// Last of the category fields; like all of them it is null until assigned.
        /// </summary>
        public string PEPSChanged { get; set; }
    }
}
