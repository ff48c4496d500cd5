/*
 * Copies collections from a source import data set into a temporary one, one collection per
 * method. Most collections are appended whole. Participant properties are filtered by the import
 * direction read from WizardSettings. Stations, their properties, auditoriums and places are
 * restricted to the ids returned by GetStationIds. Every call appends to TmpDataSource and never
 * removes what it already holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.Actions
{
    /// <summary>
    /// DataSource, TmpDataSource, WizardSettings and GetStationIds are not declared in this class
    /// and come from inherited members.
    /// </summary>
    public class MergeSbor : MergeBase, ISborActions
    {
        /// <summary>
        /// The three arguments are only forwarded to MergeBase, and this constructor adds no state
        /// of its own.
        /// </summary>
        public MergeSbor(ImportDataSource dataSource, ImportDataSource tmpDataSource, SenderInfo sender)
            : base(dataSource, tmpDataSource, sender)
        {
        }

        public void Address()
        {
            TmpDataSource.Address.AddRange(DataSource.Address);
        }

        public void CurrentRegion()
        {
            TmpDataSource.CurrentRegions.AddRange(DataSource.CurrentRegions);
        }

        public void RegionSettings()
        {
            TmpDataSource.RegionSettings.AddRange(DataSource.RegionSettings);
        }

        public void Governments()
        {
            TmpDataSource.Governments.AddRange(DataSource.Governments);
        }

        public void Areas()
        {
            TmpDataSource.Areas.AddRange(DataSource.Areas);
        }

        public void Schools()
        {
            TmpDataSource.Schools.AddRange(DataSource.Schools);
        }

        public void Participants()
        {
            TmpDataSource.Participants.AddRange(DataSource.Participants);
        }

        public void ParticipantsExams()
        {
            TmpDataSource.ParticipantsExams.AddRange(DataSource.ParticipantsExams);
        }

        public void ExamPassports()
        {
            TmpDataSource.ExamPassports.AddRange(DataSource.ExamPassports);
        }

        public void ParticipantProperties()
        {
            // When IsDownImport is true, every participant property is copied. Otherwise the two
            // codes listed below are dropped.
            if (WizardSettings.IsDownImport)
            {
                TmpDataSource.ParticipantProperties.AddRange(DataSource.ParticipantProperties);
            }
            else
            {
                // For example, if a participant has properties esId, hasProfileSubject and one
                // other code, only the other code reaches TmpDataSource when IsDownImport is
                // false.
                var disallowedCodes = new[] {ParticipantPropopertyType.esId, ParticipantPropopertyType.hasProfileSubject};
                TmpDataSource.ParticipantProperties.AddRange(DataSource.ParticipantProperties.Where(x => !disallowedCodes.Contains(x.Item.Property)));
            }
        }

        public void ParticipantsExamsHistory()
        {
            TmpDataSource.ParticipantsExamsHistory.AddRange(DataSource.ParticipantsExamsHistory);
        }

        public void ParticipantsSubjects()
        {
            TmpDataSource.ParticipantsSubjects.AddRange(DataSource.ParticipantsSubjects);
        }

        public void ParticipantsProfilingSubjects()
        {
            TmpDataSource.ParticipantsProfilingSubjects.AddRange(DataSource.ParticipantsProfilingSubjects);
        }

        public void SchoolParticipants()
        {
            TmpDataSource.SchoolParticipants.AddRange(DataSource.SchoolParticipants);
        }

        public void PCenters()
        {
            TmpDataSource.PCenters.AddRange(DataSource.PCenters);
        }

        public void Stations()
        {
            // A station is kept only if its DtoID is among the ids from GetStationIds. That call
            // sits inside the predicate, so it runs once for each station examined.
            TmpDataSource.Stations.AddRange(DataSource.Stations.Where(x => GetStationIds().Contains(x.Item.DtoID)));
        }

        public void StationProperties()
        {
            // Station properties use the same station-id set as Stations, but they match on the
            // property's Station reference instead of DtoID.
            TmpDataSource.StationProperties.AddRange(DataSource.StationProperties.Where(x => GetStationIds().Contains(x.Item.Station)));
        }

        public void Auditoriums()
        {
            // Auditoriums are kept by their Station reference. An auditorium whose station is
            // outside the set is left out, together with its places, in Places below.
            TmpDataSource.Auditoriums.AddRange(DataSource.Auditoriums.Where(x => GetStationIds().Contains(x.Item.Station)));
        }

        public void AuditoriumsSubjects()
        {
            TmpDataSource.AuditoriumsSubjects.AddRange(DataSource.AuditoriumsSubjects);
        }

        public void Places()
        {
            // The auditorium keys come from DataSource, not TmpDataSource, so this result does not
            // depend on whether Auditoriums ran first. For example, with station ids {5} and
            // auditoriums (station 5, key 10) and (station 7, key 11), auditoriumIds becomes [10].
            var auditoriumIds = DataSource.Auditoriums.Where(x => GetStationIds().Contains(x.Item.Station)).Select(x => x.Item.AuditoriumSurrogateKey).ToArray();
            // Continuing the example, places with AuditoriumSurrogateKey 10 are appended and those
            // with key 11 are skipped. The array is built once before this filter runs.
            TmpDataSource.Places.AddRange(DataSource.Places.Where(x => auditoriumIds.Contains(x.Item.AuditoriumSurrogateKey)));
        }

        public void CertificateKeys()
        {
            TmpDataSource.CertificateKeys.AddRange(DataSource.CertificateKeys);
        }

        public void StationWorkers()
        {
            TmpDataSource.StationWorkers.AddRange(DataSource.StationWorkers);
        }

        public void StationWorkerProperties()
        {
            TmpDataSource.StationWorkerProperties.AddRange(DataSource.StationWorkerProperties);
        }

        public void StationWorkersSubjects()
        {
            TmpDataSource.StationWorkersSubjects.AddRange(DataSource.StationWorkersSubjects);
        }

        public void StationWorkersAccreditations()
        {
            TmpDataSource.StationWorkersAccreditations.AddRange(DataSource.StationWorkersAccreditations);
        }

        public void Experts()
        {
            TmpDataSource.Experts.AddRange(DataSource.Experts);
        }

        public void ExpertsSubjects()
        {
            TmpDataSource.ExpertsSubjects.AddRange(DataSource.ExpertsSubjects);
        }

        public void StationWorkerOnStation()
        {
            TmpDataSource.StationWorkerOnStation.AddRange(DataSource.StationWorkerOnStation);
        }

        public void CurrentRegionAddress()
        {
            TmpDataSource.CurrentRegionAddress.AddRange(DataSource.CurrentRegionAddress);
        }

        public void SchoolAddress()
        {
            TmpDataSource.SchoolAddress.AddRange(DataSource.SchoolAddress);
        }

        public void ParticipantsExamsOnSchool()
        {
            TmpDataSource.ParticipantsExamsOnSchool.AddRange(DataSource.ParticipantsExamsOnSchool);
        }

        public void CodeRanges()
        {
            TmpDataSource.CodeRanges.AddRange(DataSource.CodeRanges);
        }

        public void ReportJournal()
        {
            TmpDataSource.ReportJournal.AddRange(DataSource.ReportJournal);
        }

        public void ParticipantDocuments()
        {
            // Documents are appended as they stand, with no check against entries already in
            // TmpDataSource.
            TmpDataSource.ParticipantDocuments.AddRange(DataSource.ParticipantDocuments);
        }

        public void StationWorkerDocuments()
        {
            TmpDataSource.StationWorkerDocuments.AddRange(DataSource.StationWorkerDocuments);
        }
    }
}
