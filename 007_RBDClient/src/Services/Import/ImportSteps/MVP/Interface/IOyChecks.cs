/*
 * Nine nullable flags. DeletedOYWithParticipants, DeletedOYWithPlanning and DeletedOYWithSbor
 * share their names with ImportObjectCategory members.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IOyChecks
    {
        bool? OYDeleted { get; set; }
        bool? DeletedOYWithParticipants { get; set; }
        bool? DeletedOYWithPlanning { get; set; }
        bool? OYCryticalFormat { get; set; }
        bool? OYNew { get; set; }
        bool? OYChanged { get; set; }
        bool? OYObsolete { get; set; }
        bool? OYCodeChanged { get; set; }
        bool? DeletedOYWithSbor { get; set; }
    }
}
