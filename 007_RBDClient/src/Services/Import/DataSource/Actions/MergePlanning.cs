/*
 * Merges the planning collections of an incoming import data source into a temporary one that
 * accumulates them, with MergeBase holding the two sources and the sender details. Most methods
 * append a whole collection unchanged. Participant exam assignments to stations are the exception:
 * unless the sender is a client or VALNOREN, only assignments whose station appears in the list
 * GetStationIds builds from the incoming source are kept. For a Moyo sender that list is narrowed
 * to stations of that sender's government.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    public class MergePlanning : MergeBase, IPlanningActions
    {
        public MergePlanning(ImportDataSource dataSource, ImportDataSource tmpDataSource, SenderInfo sender)
            : base(dataSource, tmpDataSource, sender)
        {
        }

        public void StationsExams()
        {
            // Appends without checking for repeats, and the incoming source itself is not changed.
            TmpDataSource.StationsExams.AddRange(DataSource.StationsExams);
        }

        public void StationsExamsProperties()
        {
            TmpDataSource.StationsExamsProperties.AddRange(DataSource.StationsExamsProperties);
        }

        public void ExpertsExams()
        {
            TmpDataSource.ExpertsExams.AddRange(DataSource.ExpertsExams);
        }

        public void StationExamAuditory()
        {
            TmpDataSource.StationExamAuditory.AddRange(DataSource.StationExamAuditory);
        }

        public void ParticipantsExamsOnStation()
        {

            // Client and VALNOREN senders are taken as authoritative for all stations, so their
            // assignments pass unfiltered.
            if (Sender.SenderType == ImportSenderType.Client || Sender.SenderType == ImportSenderType.Valnoren)
            {
                TmpDataSource.ParticipantsExamsOnStation.AddRange(DataSource.ParticipantsExamsOnStation);
            }
            else
            {
                // GetStationIds is called inside the predicate, so the station list is rebuilt for
                // every assignment tested. Example: for a Moyo sender whose MOYOId is G, only
                // assignments whose Station is the DtoID of a station with Government G are kept.
                // An assignment to a station of another government, or to one absent from the
                // incoming Stations, is dropped.
                TmpDataSource.ParticipantsExamsOnStation.AddRange(DataSource.ParticipantsExamsOnStation.Where(x => GetStationIds().Contains(x.Item.Station)));
            }
        }

        public void ParticipantsExamPlacesOnStation()
        {
            TmpDataSource.ParticipantsExamPlacesOnStation.AddRange(DataSource.ParticipantsExamPlacesOnStation);
        }

        public void ParticipantsVerbalExamPlacesOnStation()
        {
            TmpDataSource.ParticipantsVerbalExamPlacesOnStation.AddRange(DataSource.ParticipantsVerbalExamPlacesOnStation);
        }

        public void StationWorkerOnExam()
        {
            TmpDataSource.StationWorkerOnExam.AddRange(DataSource.StationWorkerOnExam);
        }

        public void AuditoriumBunch()
        {
            TmpDataSource.AuditoriumBunch.AddRange(DataSource.AuditoriumBunch);
        }

        public void AuditoriumInBunch()
        {
            TmpDataSource.AuditoriumInBunch.AddRange(DataSource.AuditoriumInBunch);
        }
    }

    /// <summary>
    /// Shared state for the merge actions: the incoming source that is read, the temporary source
    /// that is written, and the sender whose type decides the filtering.
    /// </summary>
    public abstract class MergeBase
    {
        protected readonly ImportDataSource DataSource;
        protected readonly ImportDataSource TmpDataSource;
        protected readonly SenderInfo Sender;

        protected MergeBase(ImportDataSource dataSource, ImportDataSource tmpDataSource, SenderInfo sender)
        {
            DataSource = dataSource;
            TmpDataSource = tmpDataSource;
            Sender = sender;
        }
        /// <summary>
        /// Returns the DtoIDs of stations in the incoming source: for a Moyo sender, only those
        /// whose Government equals the sender's MOYOId; for any other sender, all of them. An empty
        /// Stations collection gives an empty list, which then filters out every assignment it is
        /// used for.
        /// </summary>
        protected IList<System.Guid> GetStationIds()
        {
            if (Sender.SenderType == ImportSenderType.Moyo)
            {
                return DataSource.Stations.Where(x => x.Item.Government == Sender.MOYOId).Select(x => x.Item.DtoID).ToList();
            }
            return DataSource.Stations.Select(x => x.Item.DtoID).ToList();
        }

        /// <summary>
        /// Resolves the settings manager from WizardManagers on each read; this class keeps no copy
        /// of it.
        /// </summary>
        protected static WizardSettingsManager WizardSettings
        {
            get
            {
                return WizardManagers.GetManager.Resolve<WizardSettingsManager>();
            }
        }
    }
}
