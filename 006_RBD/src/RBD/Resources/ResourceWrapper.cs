using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml;
using RBD.Resources.Properties;

namespace RBD.Resources
{
    /// <summary>
    /// The client's way into this assembly's resources (the resource classes are internal).
    /// </summary>
    public static class ResourceWrapper
    {
        /// <summary>
        /// A blank form picture of ResourceMashForm as TIFF bytes.
        /// </summary>
        public static byte[] GetTiffMashForm(string name)
        {
            return ToTiff((Bitmap) Get(ResourceMashForm.ResourceManager, ResourceMashForm.Culture, name));
        }

        /// <summary>
        /// A picture of Resources as TIFF bytes.
        /// </summary>
        public static byte[] GetTiffInDyte(string name)
        {
            return ToTiff((Bitmap) Get(Properties.Resources.ResourceManager, Properties.Resources.Culture, name));
        }

        /// <summary>
        /// The text of a report template. The client names the station forms with hyphens ("ST01-ppe1");
        /// the entries are spelled with underscores.
        /// </summary>
        public static string GetReportResource(string reportName)
        {
            var bytes = (byte[]) Get(Properties.Resources.ResourceManager, Properties.Resources.Culture, reportName.Replace('-', '_'));
            using (var reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The reporter's Russian localization.
        /// </summary>
        public static XmlReader GetReporterLangXmlReader()
        {
            return XmlReader.Create(new StringReader(Properties.Resources.ReporertLangRussian));
        }

        private static object Get(ResourceManager manager, System.Globalization.CultureInfo culture, string name)
        {
            var obj = manager.GetObject(name, culture);
            if (obj == null)
                throw new MissingManifestResourceException($"Ресурс {name} не найден");
            return obj;
        }

        private static byte[] ToTiff(Image image)
        {
            using (image)
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Tiff);
                return stream.ToArray();
            }
        }
    }
}
