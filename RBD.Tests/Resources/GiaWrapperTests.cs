/*
 * Checks the IWrapper behaviour of the wrapper classes: CheckLicense runs the given check once and
 * answers with its result, or false when none is given. MainFormSetupMenu raises only one of its
 * two menu events, and the short name and icon come back from resources.
 */
using System;
using NUnit.Framework;
using RBD.Resources.Wrapper;

namespace RBD.Tests.Resources
{
    [TestFixture]
    public class GiaWrapperTests
    {
        [TestCase(true)]
        [TestCase(false)]
        public void CheckLicense_RunsTheCheckAndAnswersWithItsResult(bool licensed)
        {
            // Counts the delegate's calls, so the test fails if CheckLicense skips the check or
            // runs it twice.
            var calls = 0;
            IWrapper wrapper = new GiaAppWrappery();

            var result = wrapper.CheckLicense(() => { calls++; return licensed; });

            Assert.That(calls, Is.EqualTo(1));
            Assert.That(result, Is.EqualTo(licensed));
        }

        [Test]
        public void CheckLicense_WithoutACheck_DoesNotPass()
        {
            IWrapper wrapper = new GiaAppWrappery();

            // Passing null must yield false; an exception here would fail the test.
            Assert.That(wrapper.CheckLicense(null), Is.False);
        }

        [Test]
        public void MainFormSetupMenu_RaisesTheGiaMenuOnly()
        {
            IWrapper wrapper = new TELBETEC.Resources.Wrapper.GiaAppWrapper();
            // Starts as null so the concatenation records exactly the handlers raised; "Gia" alone
            // means the Ege event stayed silent.
            string raised = null;
            wrapper.OnMainFormSetupMenuGia += (s, e) => raised += "Gia";
            wrapper.OnMainFormSetupMenuEge += (s, e) => raised += "Ege";

            wrapper.MainFormSetupMenu();

            Assert.That(raised, Is.EqualTo("Gia"));
        }

        // The application's texts and icon are read back from GiaAppResource at run time.
        [Test]
        public void Texts_And_Icon_ComeFromTheGiaResources()
        {
            IWrapper wrapper = new TELBETEC.Resources.Wrapper.TelbetecUege2016SelvotorAppWrapper();

            Assert.That(wrapper.AplicationShortName, Is.EqualTo("ГИА"));
            // Only a positive width is checked, enough to show an image was loaded.
            Assert.That(wrapper.Icon().Width, Is.GreaterThan(0));
        }
    }
}
