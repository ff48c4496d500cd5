/*
 * Checks that new rooms of one station whose codes differ only in letter case are treated as
 * duplicate codes. The station and rooms are placed in an ImportDataSource, which is set on the
 * static FormatCheckerBase.DataSourceManager. The static AuditoriumsFormatChecker check then runs,
 * and the test reads the flags it left on the rooms and the station.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Tests.Client.Collect;
using TORNETOR.Client.Dto;

namespace RBD.Tests.Client.Import
{
    /// <summary>
    /// The import's check of auditorium codes within one station (exam point), against the rooms the local database
    /// already holds and the ones the package brings.
    /// </summary>
    [TestFixture]
    public class ImportAuditoriumCodesTests : CollectDatabase
    {
        /// <summary>
        /// Adds no rows to the test database, so the only rooms in play are the three built below.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
        }

        [Test]
        public void NewRoomsOfOneStationWhoseCodesDifferOnlyInCaseAreDuplicates()
        {
            WizardManagers.Initialize();
            // The checker takes its input from this static data source, so it must be assigned
            // after WizardManagers.Initialize and before the check runs.
            var source = FormatCheckerBase.DataSourceManager.DataSource = new ImportDataSource(new SenderInfo());
            var station = new ImportStationEntity(new StationsDto { DtoID = Guid.NewGuid() });
            source.Stations.Add(station);
            // Every room is marked new and belongs to the same station, so only the code decides
            // which rooms clash.
            Func<string, ImportEntity<AuditoriumsDto>> room = code => new ImportEntity<AuditoriumsDto>(new AuditoriumsDto { DtoID = Guid.NewGuid(), Station = station.DtoId, AuditoriumCode = code }) { IsNew = true };
            var upper = room("12A");
            var lower = room("12a");
            var other = room("13A");
            source.Auditoriums.AddRange(new[] { upper, lower, other });

            AuditoriumsFormatChecker.CheckUniqueCodeAuditoriumsOnStation();

            // "12A" and "12a" differ only in case, so both rooms are expected to be broken, while
            // "13A" clashes with neither.
            Assert.IsTrue(upper.IsBroken);
            Assert.IsTrue(lower.IsBroken);
            Assert.IsFalse(other.IsBroken);
            // A clash inside the station also marks the station itself as a critical format error.
            Assert.IsTrue(station.IsCryticalFormat);
        }
    }
}
