using TORNETOR.Client.Dto.Dictionary;
using TORNETOR.Client.Dto.ParticipantEntities;
using TORNETOR.Client.Dto.StationEntities;
using TORNETOR.Client.Dto.StationWorkerEntities;
using RBD.Client.ActiveRecord;
using RBD.Client.DtoConverters.Dictionary;
using RBD.Client.DtoConverters.ParticipantConverters;
using RBD.Client.DtoConverters.StationConverters;
using RBD.Client.DtoConverters.StationWorkerConverters;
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
