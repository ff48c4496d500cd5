/*
 * The test fills the local Firebird database through the Fill override with one school and the
 * lookup rows it points to. It then builds an import data source holding an expert and a
 * school-participant record from the same package. The participant record names the seeded school
 * by id, and the package brings no school entity of its own. Running only the school-participants
 * linker must add that school to the data source's schools and leave the expert's Linked flag
 * false.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers.Base;
using RBD.Client.Services.Import.ImportWizard.Base;
using RBD.Client.Services.Import.Linkers.Domain;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;
using TORNETOR.Client.Dto;

namespace RBD.Tests.Client.Import
{
    /// <summary>
    /// The import's linking of a package's records to what they refer to, here a school of the local database that the
    /// package does not bring.
    /// </summary>
    [TestFixture]
    public class ImportLinkersTests : CollectDatabase
    {
        /// <summary>
        /// A new id for each fixture instance. It is written as the seeded SchoolID and set as the
        /// participant record's School, so the linker can only find the school through this row.
        /// </summary>
        private readonly Guid school = Guid.NewGuid();

        /// <summary>
        /// The parent rows go in first because the school row names them by id 1 (kind 1 itself
        /// names type 1). Government and Area fill the school's other references.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
            Exec(connection, "INSERT INTO rbdc_SchoolKinds (SchoolKindID, SchoolTypeFK, SchoolKindCode, SchoolKindName) VALUES (1, 1, 1, 'Вид')");
            Exec(connection, "INSERT INTO rbdc_SchoolProperties (SchoolPropertyID, SchoolPropertyCode, SchoolPropertyName) VALUES (1, 1, 'Гос')");
            Exec(connection, "INSERT INTO rbdc_TownTypes (TownTypeID, TownTypeCode, TownTypeName) VALUES (1, 1, 'Город')");
            Exec(connection, "INSERT INTO rbd_Townships (TownshipID, REGION, OCATO, TownshipName) VALUES (1, 1, '1', 'Город')");
            // The trailing arguments bind to @p0, @p1 and @p2 in order, so the school row's id is
            // the field above.
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, TownshipFK, SchoolName, ShortName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 1, 'ОО 120', 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
        }

        // A school brought in by a participant's school record is linked on its own: the package's experts are
        // left to their linker.
        [Test]
        public void ASchoolBroughtInByReferenceLeavesTheExpertsUnlinked()
        {
            WizardManagers.Initialize();
            // The source is set on the static DataSourceManager and also kept here, so the linker
            // and the assertions see the same object.
            var source = FormatCheckerBase.DataSourceManager.DataSource = new ImportDataSource(new SenderInfo());
            // The expert and the participant share this one package.
            var package = new ImportSourceFile(Guid.Empty, "package", SourceType.Sender);
            var expert = new ImportExpertEntity(new ExpertsDto { DtoID = Guid.NewGuid() }) { ImportSource = package };
            source.Experts.Add(expert);
            source.SchoolParticipants.Add(new ImportEntity<SchoolParticipantDto>(new SchoolParticipantDto { DtoID = Guid.NewGuid(), School = school, Participant = Guid.NewGuid() }) { ImportSource = package });

            new SchoolParticipantsLinker(source, ImportGroup.Participants, false).Link();

            // The school appears in the source only through the link, since no school entity was
            // added.
            Assert.IsTrue(source.Schools.Exists(x => x.DtoId == school));
            Assert.IsFalse(expert.Linked);
        }
    }
}
