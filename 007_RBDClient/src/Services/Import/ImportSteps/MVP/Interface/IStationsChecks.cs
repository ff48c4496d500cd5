/*
 * Ten nullable flags for stations. PPEWithoutAuditoriums and PPEWithDeletedAuditoriums match
 * ImportObjectCategory names, and the names mix PPE and Station prefixes.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IStationsChecks
    {
        bool? PPEDeleted { get; set; }
        bool? PPEWithIncorrectedAuditoriums { get; set; }
        bool? PPEWithoutAuditoriums { get; set; }
        bool? StationCryticalFormat { get; set; }
        bool? StationObsolete { get; set; }
        bool? StationNew { get; set; }
        bool? PPEChanged { get; set; }
        bool? StationCodeChanged { get; set; }
        bool? PPEWithDeletedAuditoriums { get; set; }
        bool? PPECryticalPlanningChanges { get; set; }
    }
}
