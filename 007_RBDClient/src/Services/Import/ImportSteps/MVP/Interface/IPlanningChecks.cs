/*
 * Seven nullable flags, and every one of these names also exists as an ImportObjectCategory
 * member.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IPlanningChecks
    {
        bool? DeletedPEOS { get; set; }
        bool? DeletedSWOE { get; set; }
        bool? DeletedSEA { get; set; }
        bool? DeletedEE { get; set; }
        bool? PlanningNew { get; set; }
        bool? ChangedPEOS { get; set; }
        bool? ChangedSWOE { get; set; }
    }
}
