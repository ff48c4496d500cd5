/*
 * Five parameterless void steps, one per record kind, that take effect only through the
 * implementation's own state.
 */
using RBD.Client.Helpers;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public interface ICorrectionIdsActions
    {
        void SchoolsIds();
        void ParticipantsIds();
        void StationsIds();
        void StationWorkersIds();
        void ExpertsIds();
    }
}
