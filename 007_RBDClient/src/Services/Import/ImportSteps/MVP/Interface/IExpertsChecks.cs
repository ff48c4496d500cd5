/*
 * Nine nullable flags for expert categories. Because null is a third state, a test against true
 * and a test against not false give different answers when a flag is null.
 */
namespace RBD.Client.Services.Import.ImportSteps.MVP.Interface
{
    public interface IExpertsChecks
    {
        bool? ExpertDeleted { get; set; }
        bool? ExpertWithoutSpec { get; set; }
        bool? ExpertWithChangedPersData { get; set; }
        bool? ExpertCryticalFormat { get; set; }
        bool? ExpertNew { get; set; }
        bool? ExpertChanged { get; set; }
        bool? ExpertObsolete { get; set; }
        bool? ExpertCodeChanged { get; set; }
        bool? ExpertCodeNonUnique { get; set; }
    }
}
