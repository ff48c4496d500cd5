using System;
using System.Drawing;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Forms.Dialogs.Export.ExportBuilders;
using RBD.Client.Forms.Dialogs.Export.ExportControls;
using RBD.Client.Services.Export;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Exchange
{
    /// <summary>
    /// The export dialog's list (the builder ExportPresenter takes from ExportBuilderFactory for the menu's sender and
    /// receiver) on a region's fresh local database.
    /// </summary>
    [TestFixture]
    public class ExportListTests : CollectDatabase
    {
        private readonly Guid school = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
        }

        [Test]
        public void TheRegionsExportForTheMsuListsItsMsuWithItsSchools()
        {
            var settings = new ExportSettings();
            var row = ExportBuilderFactory.GetBuilder(MainTreeType.Region, MainTreeType.Moyo, settings).BuildExportPreview(settings).Single();

            Assert.AreEqual(new object[] { Government, 12, "МСУ 12", 1 }, new object[] { row.Id, row.Code, row.Name, row.OyCount });
        }

        /// <summary>
        /// The list paints a row in the colour it is asked for (it painted every row red).
        /// </summary>
        [Test]
        public void TheListPaintsARowInTheColourAskedFor()
        {
            var settings = new ExportSettings();
            var rows = ExportBuilderFactory.GetBuilder(MainTreeType.Region, MainTreeType.Moyo, settings).BuildExportPreview(settings).ToArray();
            var detail = new ExportDetail();
            OnForm(detail, () =>
            {
                detail.BindSborDetailList(rows);
                detail.SetColor(null, Color.Green);
            });

            Assert.AreEqual(Color.Green, rows.Single().Color);
        }

        /// <summary>
        /// An MSU's export to the region by areas: its school counts with the MSU's own filter (named the schools'
        /// alias, which that query lacked).
        /// </summary>
        [Test]
        public void AnMsusExportByAreasCountsItsSchools()
        {
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Region,
                new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            var settings = new ExportSettings { SectionByArea = true };
            var row = ExportBuilderFactory.GetBuilder(MainTreeType.Moyo, MainTreeType.Region, settings).BuildExportPreview(settings).Single();

            Assert.AreEqual(new object[] { Government, 1 }, new object[] { row.Id, row.OyCount });
        }

        /// <summary>
        /// A school's export to its MSU with only the participants' planning ticked: the station count, to which
        /// that option adds nothing for a school, is zero (its query was left with an empty JOIN ( )).
        /// </summary>
        [Test]
        public void ASchoolsExportWithOnlyParticipantsPlanningListsTheSchoolWithNoStations()
        {
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Region,
                new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" },
                new SchoolKeyDto { DtoID = school, SchoolCode = 120, SchoolName = "ОО 120" })));
            var settings = new ExportSettings
            {
                ExportParticipants = false, ExportPpe = false, ExportExperts = false, ExportWorkers = false, ExportPlanning = false,
                ExportAuditoriumsPlanning = false, ExportPpeWorkersPlanning = false, ExportParticipantsPlanning = true
            };
            var row = ExportBuilderFactory.GetBuilder(MainTreeType.School, MainTreeType.Moyo, settings).BuildExportPreview(settings).Single();

            Assert.AreEqual(new object[] { school, 120, 0 }, new object[] { row.Id, row.Code, row.PPECount });
        }
    }
}
