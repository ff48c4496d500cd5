using System.Drawing;
using System.IO;
using System.Xml.Linq;
using NUnit.Framework;
using RBD.Resources;

namespace RBD.Tests.Resources
{
    [TestFixture]
    public class ResourceWrapperTests
    {
        // The client names station forms with hyphens ("ST01-ppe1-selvotor"); the entry is ST01_ppe1_selvotor.
        [Test]
        public void GetReportResource_HyphenatedName_ReturnsTheTemplateOfThatReport()
        {
            var template = XDocument.Parse(ResourceWrapper.GetReportResource("ST01-ppe1-selvotor"));

            Assert.That(template.Root.Name.LocalName, Is.EqualTo("Report"));
            Assert.That((string) template.Root.Attribute("Name"), Is.EqualTo("ST01_ppe1_selvotor"));
        }

        // The picture is read back from the assembly's resources and handed over as TIFF at the size the
        // client's coordinates are laid out for (A4 landscape at 300 dpi for the 13-03 form).
        [Test]
        public void GetTiffMashForm_ReturnsTheBlankFormAsTiff()
        {
            byte[] tiff = ResourceWrapper.GetTiffMashForm("ppe_13_03_blank");

            using (var image = Image.FromStream(new MemoryStream(tiff)))
            {
                Assert.That(image.RawFormat.Guid, Is.EqualTo(System.Drawing.Imaging.ImageFormat.Tiff.Guid));
                Assert.That(image.Size, Is.EqualTo(new Size(3508, 2480)));
            }
        }
    }
}
