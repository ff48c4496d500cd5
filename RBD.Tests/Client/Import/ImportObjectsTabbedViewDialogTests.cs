/*
 * The test loads one PEPSEntity and one PVEPSEntity into the dialog's two grids and shows it,
 * pumping messages so the grids bind. It reads each grid's first row by control name. It then
 * raises the click of one link label and checks that only the PVEPS entity is chosen and listed in
 * the dialog's selections.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NUnit.Framework;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.Common.Entities.UIEntities;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Tests.Client.Import
{
    /// <summary>
    /// The import's dialog of planning objects, one tab a kind (seatings, oral seatings, staff, auditoriums ...), where
    /// the user ticks what the import takes.
    /// </summary>
    [TestFixture]
    public class ImportObjectsTabbedViewDialogTests
    {
        [Test]
        public void EachSeatingTabShowsItsOwnSeatingsAndSelectAllOnTheOralTabTicksTheOralOnes()
        {
            WizardManagers.Initialize();
            var written = new PEPSEntity { Id = Guid.NewGuid() };
            var oral = new PVEPSEntity { Id = Guid.NewGuid() };
            using (var dialog = new ImportObjectsTabbedViewDialog())
            {
                dialog.Params = new ViewObjectsParamsEntity { Title = "Новые распределения и назначения", ChooseVisible = true };
                dialog.SetPEPSSource(new[] { written });
                dialog.SetPVEPSSource(new[] { oral });
                dialog.Show();
                // Lets the shown form process its pending messages before the grids are read.
                Application.DoEvents();
                // Find searches all nested controls, and Single fails the test if the name is
                // missing or repeated.
                Func<string, object> firstRow = grid => ((GridView)((GridControl)dialog.Controls.Find(grid, true).Single()).MainView).GetRow(0);
                Assert.AreSame(written, firstRow("grid_PEPS"));
                Assert.AreSame(oral, firstRow("grid_PVEPS"));

                var selectAll = (LinkLabel)dialog.Controls.Find("linkLabel17", true).Single();
                // OnLinkClicked is protected, so it is called by reflection with the label's first
                // link, as a click on that link would raise it.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(selectAll, new object[] { new LinkLabelLinkClickedEventArgs(selectAll.Links[0]) });

                Assert.IsTrue(oral.Choose);
                Assert.IsFalse(written.Choose);
                CollectionAssert.AreEqual(new[] { oral }, dialog.PVEPSSelections);
                CollectionAssert.IsEmpty(dialog.PEPSSelections);
                // The form is hidden before the using block disposes it.
                dialog.Hide();
            }
        }
    }
}
