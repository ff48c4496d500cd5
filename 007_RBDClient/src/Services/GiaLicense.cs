/*
 * Holds a license string with its region code, saves it as a small XML file and reads it back, and
 * runs the startup license check. Check validates the license from the token, then loads the
 * license file, rejects an empty license and validates the one from the file. The first step that
 * fails shows a message, asks the application to exit and returns false, so callers must stop on
 * false rather than count on the exit alone.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Client.Interfaces;
using RBD.Resources.Wrapper;

namespace RBD.Client.Services
{
    public class GiaLicense
    {
        const string RootName = "Gia";
        const string LicenseNodeName = "GiaLicense";
        const string RegionAttrName = "Region";

        public GiaLicense(string license, int region)
        {
            License = license;
            Region = region;
        }

        public string License { get; private set; }
        public int Region { get; private set; }
        /// <summary>
        /// A license that is null or an empty string counts as empty; the region plays no part.
        /// </summary>
        public bool IsEmpty { get { return String.IsNullOrEmpty(License); } }

        /// <summary>
        /// Writes a Gia root with one GiaLicense element whose text is the license and whose Region
        /// attribute is the region, e.g. &lt;Gia&gt;&lt;GiaLicense
        /// Region="12"&gt;abc&lt;/GiaLicense&gt;&lt;/Gia&gt;, replacing the file at the path.
        /// </summary>
        public void Save(string uri)
        {
            XDocument doc = new XDocument();
            XElement rootEle = new XElement(RootName);
            doc.Add(rootEle);

            XElement licenseEle = new XElement(LicenseNodeName);
            licenseEle.SetValue(License);
            rootEle.Add(licenseEle);

            XAttribute regionAttr = new XAttribute(RegionAttrName, Region);
            licenseEle.Add(regionAttr);

            doc.Save(uri);
        }

        public static GiaLicense Load(string uri)
        {
            try
            {
                // A file with no root, or with no GiaLicense element, still loads and gives an
                // empty license with region 0, which Check then rejects as empty.
                string license = string.Empty;
                int region = 0;

                XDocument doc = XDocument.Load(uri);
                if (doc.Root != null)
                {
                    var licenseEle = doc.Root.Elements(LicenseNodeName).FirstOrDefault();
                    if (licenseEle != null)
                    {
                        license = licenseEle.Value;
                        XAttribute regionAttr = licenseEle.Attribute(RegionAttrName);
                        if (regionAttr != null)
                        {
                            // The attribute must be a whole number; text such as "12a" throws and
                            // is reported through the catch below.
                            region = Convert.ToInt32(regionAttr.Value);
                        }
                    }                    
                }

                return new GiaLicense(license, region);
            }
            catch(Exception)
            { 
                // Any failure, from a missing file to malformed XML or a bad region, becomes one
                // ApplicationException that names the path; the original exception is not
                // attached.
                throw new ApplicationException(string.Format("Ошибка при загрузке файла лиценций: {0}", uri));
            }
            
        }

        public static GiaLicense Empty = new GiaLicense(string.Empty, 0);

        /// <summary>
        /// These are resolved from the container on each access, so Check uses the current
        /// registrations.
        /// </summary>
        protected static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        protected static IFolderService FolderService { get { return WinsdorContainer.GetContainer.Resolve<IFolderService>(); } }
        protected static IWrapper Resorce
        {
            get { return WinsdorContainer.GetContainer.Resolve<IWrapper>(); }
        }

        public static void CloseApplication(string message)
        {
            XtraMessageBox.Show(message);
            System.Windows.Forms.Application.Exit();
        }

        public static bool Check()
        {
            //  Проверка что у ПО есть лицензия в токене
            if (!GiaService.ValidateGiaLicense(Key.RegionCode, Key.GiaLicense))
            {
                CloseApplication(string.Format("У вас нет лицензии {0}", Resorce.AplicationName));
                return false;
            }

            //  Проверка что лицензия есть в файле
            GiaLicense lic;
            try
            {
                lic = GiaLicense.Load(FolderService.GiaLicense);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error(ex.Message);
                CloseApplication(ex.Message);
                return false;
            }

            if (lic.IsEmpty)
            {
                CloseApplication(string.Format("У вас нет лицензии {0}", Resorce.AplicationName));
                return false;
            }

            //  Проверка лицензии из файла
            bool isValid = GiaService.ValidateGiaLicense(lic);
            if (!isValid)
            {
                CloseApplication(string.Format("Ваша лицензия {0} не действительна", Resorce.AplicationName));
                return false;
            }

            return true;
        }
    }
}
