/*
 * In SetUp each test gets a fresh ImportDataSource, set as the static DataSourceManager source.
 * The test adds import entities marked deleted, broken or excluded, runs one refresher step and
 * checks the dependent entities. Dependents find their parents by ids or codes, by station plus
 * auditorium code, or by the DTO object set on them. The last test calls RefreshActions directly
 * to show that deletion reasons stack and can be undone one at a time.
 */
using System;
using NUnit.Framework;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Tests.Client.Import
{
    /// <summary>
    /// The refreshers that spread deleted, broken and excluded states through the package the import wizard holds,
    /// before the package is written to the database.
    /// </summary>
    [TestFixture]
    public class ImportRefreshersTests
    {
        /// <summary>
        /// Replaced in every SetUp, so no entity carries over between tests. The refreshers take no
        /// source argument, so they reach the data statically.
        /// </summary>
        private ImportDataSource source;

        [SetUp]
        public void SetUp()
        {
            WizardManagers.Initialize();
            source = FormatCheckerBase.DataSourceManager.DataSource = new ImportDataSource(new SenderInfo());
        }

        [Test]
        public void AWorkerOfADeletedGovernmentLosesTheGovernmentAndKeepsItsSchool()
        {
            // The worker points to the deleted government only by id, while its school is given
            // both as an id and as the DTO object.
            var government = new ImportEntity<GovernmentsDto>(new GovernmentsDto { DtoID = Guid.NewGuid() }) { IsDeleted = true };
            var school = new SchoolsDto { DtoID = Guid.NewGuid() };
            var worker = new ImportStationWorkerEntity(new StationWorkersDto { DtoID = Guid.NewGuid(), Government = government.DtoId, School = school.DtoID, SchoolDto = school });
            source.Governments.Add(government);
            source.StationWorkers.Add(worker);

            // After the step, the government reference must be cleared while both school
            // references are left as they were.
            new GovernmentsRefresher().ProcessDeletedBlockedHidden();

            Assert.IsNull(worker.Item.Government);
            Assert.AreEqual(school.DtoID, worker.Item.School);
            Assert.AreSame(school, worker.Item.SchoolDto);
        }

        [Test]
        public void AnAssignmentHoldingOnlyTheCodeOfADeletedRoleLosesTheCode()
        {
            // The deleted role and the assignment share only code 3, because the assignment holds
            // no role id.
            source.OrganizationRoles.Add(new ImportEntity<OrganizationRolesDto>(new OrganizationRolesDto { DtoID = Guid.NewGuid(), OrgRoleCode = 3 }) { IsDeleted = true });
            var assignment = new ImportEntity<StationWorkerOnExamDto>(new StationWorkerOnExamDto { DtoID = Guid.NewGuid(), OrganizationRoleCode = 3 });
            source.StationWorkerOnExam.Add(assignment);

            new StationWorkerOnExamRefresher().PrepareToImport();

            Assert.IsNull(assignment.Item.OrganizationRoleCode);
        }

        [Test]
        public void TheSeatingsOnThePlacesOfAnAuditoriumMarkedBrokenAreBroken()
        {
            var station = Guid.NewGuid();
            // The auditorium is matched by station plus code "0101". The two places below share
            // the station, row and column, so only the code decides which seating is broken.
            source.Auditoriums.Add(new ImportEntity<AuditoriumsDto>(new AuditoriumsDto { DtoID = Guid.NewGuid(), Station = station, AuditoriumCode = "0101" }) { MarkedToBroken = true });
            var place = new ImportEntity<PlacesDto>(new PlacesDto { DtoID = Guid.NewGuid(), Station = station, AuditoriumCode = "0101", Row = 1, Col = 1 });
            var otherPlace = new ImportEntity<PlacesDto>(new PlacesDto { DtoID = Guid.NewGuid(), Station = station, AuditoriumCode = "0102", Row = 1, Col = 1 });
            source.Places.Add(place);
            source.Places.Add(otherPlace);
            // Each seating refers to its place only through the PlaceDto object, not by an id.
            var seating = new ImportEntity<ParticipantsExamPlacesOnStationDto>(new ParticipantsExamPlacesOnStationDto { DtoID = Guid.NewGuid(), PlaceDto = place.Item });
            var otherSeating = new ImportEntity<ParticipantsExamPlacesOnStationDto>(new ParticipantsExamPlacesOnStationDto { DtoID = Guid.NewGuid(), PlaceDto = otherPlace.Item });
            source.ParticipantsExamPlacesOnStation.Add(seating);
            source.ParticipantsExamPlacesOnStation.Add(otherSeating);

            new AuditoriumsRefresher().PrepareToImport();

            Assert.IsTrue(seating.IsBroken);
            Assert.IsFalse(otherSeating.IsBroken);
        }

        [Test]
        public void DeletedPropsAreKeptOnlyWhileTheirAuditoriumAssignmentIsNotImported()
        {
            var station = Guid.NewGuid();
            // Both assignments share station and exam 5, so only the auditorium code separates
            // them. One is excluded and one is imported.
            var excluded = new ImportEntity<StationExamAuditoryDto>(new StationExamAuditoryDto { DtoID = Guid.NewGuid(), Station = station, Exam = 5, AuditoriumCode = "0101" }) { IsExcluded = true };
            var imported = new ImportEntity<StationExamAuditoryDto>(new StationExamAuditoryDto { DtoID = Guid.NewGuid(), Station = station, Exam = 5, AuditoriumCode = "0102" });
            source.StationExamAuditory.Add(excluded);
            source.StationExamAuditory.Add(imported);
            // Both props are marked deleted. Each points to its assignment both by keys and by the
            // StationExamAuditoryDto object.
            var kept = new ImportEntity<StationExamAuditoryPropsDto>(new StationExamAuditoryPropsDto { DtoID = Guid.NewGuid(), Station = station, Exam = 5, AuditoriumCode = "0101", StationExamAuditoryDto = excluded.Item }) { IsDeleted = true };
            var deleted = new ImportEntity<StationExamAuditoryPropsDto>(new StationExamAuditoryPropsDto { DtoID = Guid.NewGuid(), Station = station, Exam = 5, AuditoriumCode = "0102", StationExamAuditoryDto = imported.Item }) { IsDeleted = true };
            source.StationExamAuditoryProps.Add(kept);
            source.StationExamAuditoryProps.Add(deleted);

            new StationExamAuditoryPropsRefresher().PrepareToImport();

            // Props whose assignment is excluded stay out of the import, while those whose
            // assignment is imported become ready for it.
            Assert.IsFalse(kept.ReadyToImport);
            Assert.IsTrue(deleted.ReadyToImport);
        }

        [Test]
        public void UndoingOneDeletionReasonKeepsTheOthers()
        {
            var seating = new ImportEntity<ParticipantsExamPlacesOnStationDto>(new ParticipantsExamPlacesOnStationDto { DtoID = Guid.NewGuid() });
            // Two reasons are recorded with different parent names and deletion types.
            RefreshActions.MarkDeletedByParent(seating, "ППЭ", DeletionType.DeletionByStation);
            RefreshActions.MarkDeletedByParent(seating, "Аудитория", DeletionType.ByStationReplaced);

            // Only the reason given here is undone.
            RefreshActions.UmMarkDeletedByParent(seating, "Аудитория", DeletionType.ByStationReplaced);

            // The remaining deletion is the first reason, so the undo did not clear the whole
            // state.
            Assert.AreEqual(DeletionType.DeletionByStation, seating.Deletion);
        }
    }
}
