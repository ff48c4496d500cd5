using RBD.Client.Helpers;
using ClaimedParticipantsExams = RBD.Client.ActiveRecord.ClaimedParticipantsExams;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// Each method handles the ids of one imported object kind, one method per main kind of the
    /// wizard.
    /// </summary>
    public interface ICorrectionIdsActions
    {
        void SchoolsIds();
        void ParticipantsIds();
        void StationsIds();
        void StationWorkersIds();
        void ExpertsIds();
    }
}
