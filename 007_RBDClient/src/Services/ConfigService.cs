/*
 * Supplies the client's settings from three stores: a per-user XML file wrapped by XmlConfig for
 * user lists and pager sizes, a tornetor.settings file in a folder picked at construction, and the
 * executable's app config read through ConfigurationManager. GetConfig and SaveConfig re-read the
 * settings file on every get and rewrite it on every set. They keep an appSettings-style layout of
 * add elements with key and value attributes, and they turn a missing file into an empty one.
 * App-config values are read directly, and SetSetting and the connection-string setter write them
 * back. Many feature switches return fixed values, so the folder name and the flags built on them
 * depend only on the Version app setting.
 */
namespace RBD.Client.Services
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using RBD.Client.Components;
    using RBD.Client.Domain.Consolidation;
    using RBD.Client.Interfaces;
    using RBD.Common.Enums;
    using RBD.Common.Interfaces;
    using System.Management;

    public class ConfigService : IConfigService
    {
        private const Stages Stage = Stages.Planning;

        /// <summary>
        /// Holds the per-user settings file opened in the constructor; the user list and pager
        /// members only delegate to it.
        /// </summary>
        private readonly XmlConfig _xmlConfig;

        /// <summary>
        /// Full path of tornetor.settings, the store that every GetConfig and SaveConfig call loads
        /// and saves.
        /// </summary>
        private string SettingsFileName { get; set; }

        /// <summary>
        /// Resolved from the container on every access rather than cached, so each use asks the
        /// container again.
        /// </summary>
        private static IFolderService FolderService
        {
            get
            {
                return RBD.WinsdorContainer.GetContainer.Resolve<IFolderService>();
            }
        }

        /// <summary>
        /// Chooses the base folder, then derives both the settings path and the user settings file
        /// from it.
        /// </summary>
        public ConfigService()
        {
            // The conditional binds as IsDistribGia9 ? "TORNETOR_Gia" : ("TORNETOR" + suffix).
            // IsDistribGia9 returns false, so the result is "TORNETOR" when Version is "net" in
            // any case, and "TORNETOR_local" otherwise.
            var folderName = IsDistribGia9 ? "TORNETOR_Gia" : "TORNETOR" + (MssqlConnection ? string.Empty : "_local");

            // SetBaseName must run before TORNETORFolderPath and UserSettingsFile are read, or
            // both paths would point at the wrong folder.
            FolderService.SetBaseName(folderName);

            SettingsFileName = Path.Combine(FolderService.TORNETORFolderPath, "tornetor.settings");

            _xmlConfig = new XmlConfig(FolderService.UserSettingsFile.FullName);
        }

        public string[] GetUserCollection()
        {
            return this._xmlConfig.GetUserCollection();
        }

        public void AddLastLoggedUser(string username)
        {
            this._xmlConfig.AddLastLoggedUser(username);
        }

        public int GetPagerValue(Type form)
        {
            return this._xmlConfig.GetPagerValue(form);
        }

        public void SavePagerValue(Type form, int pageSize)
        {
            this._xmlConfig.SetPagerValue(form, pageSize);
        }


        /// <summary>
        /// Writes one key into the settings file, creating the file, the configuration and
        /// appSettings elements, and the add element as needed, then saves at once.
        /// </summary>
        private void SaveConfig(string sectionName, string value)
        {
            var doc = new XmlDocument();
            // An unparsable file falls back to an empty document, while a missing file is created
            // empty, so the write below always has a document to work on.
            try
            {
                doc.Load(SettingsFileName);
            }
            catch (XmlException)
            {
                // Before the corrupt file is overwritten, a copy is kept beside it named with a
                // "_" suffix, the long date and ".old". Only the last copy of a given day
                // survives, because File.Copy without overwrite throws if that name already
                // exists.
                File.Copy(SettingsFileName, string.Format("{0}_{1}.old", SettingsFileName, DateTime.Now.ToLongDateString()));
                doc.LoadXml("<configuration><appSettings></appSettings></configuration>");
            }
            catch (FileNotFoundException)
            {
                // The empty skeleton is saved at once, so the file exists even if a later step
                // fails.
                doc.LoadXml("<configuration><appSettings></appSettings></configuration>");
                doc.Save(SettingsFileName);
            }

            var appSettings = doc.SelectSingleNode("//configuration/appSettings");

            // Covers a file that parsed but lacks the expected elements; a document with no root
            // gets a new configuration element as its root.
            if (appSettings == null)
            {
                var configuration = doc.SelectSingleNode("//configuration");

                if (configuration == null)
                {
                    configuration = doc.CreateNode(XmlNodeType.Element, "configuration", "");
                    doc.AppendChild(configuration);
                }

                appSettings = doc.CreateNode(XmlNodeType.Element, "appSettings", "");
                configuration.AppendChild(appSettings);
            }
            // The key is placed inside a quoted XPath literal, so a key containing an apostrophe
            // would not select its node. Every key used in this class is a fixed name or
            // "ExportPath_" plus an enum name.
            var node = doc.SelectSingleNode("//configuration/appSettings/add[@key='" + sectionName + "']");

            if (node == null)
            {
                node = doc.CreateNode(XmlNodeType.Element, "add", "");
                var keyAttribute = doc.CreateAttribute("key");
                keyAttribute.Value = sectionName;
                node.Attributes.Append(keyAttribute);
                appSettings.AppendChild(node);
            }

            // Appending an attribute named value replaces any existing value attribute on the
            // node, so repeated saves keep a single value.
            var valueAttribute = doc.CreateAttribute("value");
            valueAttribute.Value = value;
            node.Attributes.Append(valueAttribute);

            // AppendChild on a node already in the tree moves it, so an updated key ends up as the
            // last child of appSettings.
            appSettings.AppendChild(node);

            doc.Save(SettingsFileName);
        }



        /// <summary>
        /// Reads one key from the settings file. An unparsable file, a missing appSettings element
        /// or a missing key all give an empty string. A missing file is created empty first, which
        /// matches what SaveConfig does.
        /// </summary>
        private string GetConfig(string sectionName)
        {
            var doc = new XmlDocument();
            try
            {
                doc.Load(SettingsFileName);
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            catch (FileNotFoundException)
            {
                doc.LoadXml("<configuration><appSettings></appSettings></configuration>");
                doc.Save(SettingsFileName);
                return string.Empty;
            }

            var appSettings = doc.SelectSingleNode("//configuration/appSettings");


            if (appSettings == null)
            {
                return string.Empty;
            }


            var node = doc.SelectSingleNode("//configuration/appSettings/add[@key='" + sectionName + "']");

            if (node == null)
            {
                return string.Empty;
            }

            // If the add element lacks a value attribute, the indexer returns null and this line
            // throws.
            return node.Attributes["value"].Value;
        }


        /// <summary>
        /// A missing or non-numeric value reads as 0, because TryParse sets the out value to 0 when
        /// it fails.
        /// </summary>
        private int GetConfigInt(string sectionName)
        {
            var value = GetConfig(sectionName);

            var num = 0;
            int.TryParse(value, out num);

            return num;
        }


        /// <summary>
        /// Stores the exam ids as the XmlSerializer form of int[] in the ExportExamSelected key.
        /// Any failure is logged and swallowed, so the previous selection stays in place.
        /// </summary>
        public void AddExportExamSelected(int[] exams)
        {
            try
            {

                using (var stream = new MemoryStream())
                {
                    var ser = new XmlSerializer(typeof(int[]));
                    ser.Serialize(stream, exams);
                    var bytes = stream.ToArray();

                    var doc = new XmlDocument();
                    // The serialized bytes are decoded as ASCII and reparsed, and InnerXml keeps
                    // the XML declaration and the ArrayOfInt element as one string.
                    doc.LoadXml(Encoding.ASCII.GetString(bytes));

                    SaveConfig("ExportExamSelected", doc.InnerXml);
                }
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("файл не закрыт", ex);
            }
        }


        /// <summary>
        /// Empty string means nothing was saved or the file could not be read, and it gives an
        /// empty array rather than null. A stored value that is not valid serialized int[] makes
        /// Deserialize throw.
        /// </summary>
        public int[] GetExportExamSelected
        {
            get
            {
                var strValue = GetConfig("ExportExamSelected");
                

                if (strValue == string.Empty)
                    return new int[0];

                
                
                var ss = System.Xml.XmlReader.Create(new StringReader(strValue));
                var ser = new XmlSerializer(typeof(int[]));
                var result = ser.Deserialize(ss) as int[];

                return result;
            }
        }


        /// <summary>
        /// The value lives in the executable's app config, not in tornetor.settings. The setter
        /// writes "1" or "0", and the getter reads them back through ConvertBool.
        /// </summary>
        public bool NotDuplexPrintCheck
        {
            get
            {
                return this.GetAppConfigBoolValue("NotDuplexPrintCheck");
            }
            set
            {
                var strValue = value ? "1" : "0";

                SetSetting("NotDuplexPrintCheck", strValue);
            }
        }


        /// <summary>
        /// The connection string ActiveRecord was initialized with (set by CastleActiveRecord).
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Kept encrypted in the executable's app config under connection.connection_string; each
        /// get and set opens that file anew.
        /// </summary>
        public string AppConfigConnectionString
        {
            get
            {
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

                var value = config.AppSettings.Settings["connection.connection_string"];

                var connectionString = value != null ? value.Value : string.Empty;

                // A missing or empty entry gives an empty string without calling the decryptor.
                return string.IsNullOrEmpty(connectionString) ? string.Empty : CryptoHelper.DecryptAsUnicode(connectionString);
            }
            set
            {
                var encValue = CryptoHelper.EncryptAsUnicode(value);

                // When encryption yields nothing, the stored entry is left as it was.
                if (string.IsNullOrEmpty(encValue))
                    return;

                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                // Remove followed by Add replaces the entry whether or not it existed.
                config.AppSettings.Settings.Remove("connection.connection_string");
                config.AppSettings.Settings.Add("connection.connection_string", encValue);
                config.Save();
            }
        }


        public string ExportDistribPath
        {
            get
            {
                return GetConfig("ExportDistribPath");
            }
            set
            {
                SaveConfig("ExportDistribPath", value);
            }
        }

        /// <summary>
        /// Fixed to false, which fixes the folder choice in the constructor and makes IsSeatingGve
        /// and IsInterreviewEnabled false.
        /// </summary>
        public bool IsDistribGia9
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only a Version app setting equal to "net" in any letter case selects Mssql; a missing or
        /// other value gives Local.
        /// </summary>
        public ConnectionType ConnectionType
        {
            get
            {
                var version = ConfigurationManager.AppSettings["Version"] ?? "";

                if (version.ToLower() == "net")
                {
                    return ConnectionType.Mssql;
                }

                return ConnectionType.Local;
            }
        }


        /// <summary>
        /// A missing or non-numeric setting reads as 0.
        /// </summary>
        private int GetAppSettingInt(string key)
        {
            var value = GetAppSetting(key);

            var num = 0;
            int.TryParse(value, out num);

            return num;
        }
        /// <summary>
        /// A missing key reads as an empty string, never null.
        /// </summary>
        private string GetAppSetting(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }

        
        public bool MssqlConnection
        {
            get
            {
                return ConnectionType == ConnectionType.Mssql;
            }
        }

        /// <summary>
        /// Only a stored "0" turns this off; a missing key or any other text reads as true.
        /// </summary>
        public bool AcceptPlanning
        {
            get
            {
                var accept = GetConfig("AcceptPlanning");
                return (accept == "0") ? false : true;
            }
            set
            {
                SaveConfig("AcceptPlanning", value ? "1" : "0");
            }
        }

        public string FbsUser
        {
            get
            {
                var user = GetConfig("FbsUser");
                return user;
            }
            set
            {
                SaveConfig("FbsUser", value);
            }
        }

        public bool DebugMode
        {
            get
            {
                return this.GetAppConfigBoolValue("DEBUG");
            }
        }


        /// <summary>
        /// A missing key gives false; otherwise ConvertBool decides.
        /// </summary>
        private bool GetAppConfigBoolValue(string name)
        {
            var value = ConfigurationManager.AppSettings.Get(name);
            if (value == null) 
            {
                return false;
            }
            return ConvertBool((value));
        }
        /// <summary>
        /// Accepts "1", or "yes", "on" and "true" in any letter case; anything else, such as "0" or
        /// "no", is false.
        /// </summary>
        private bool ConvertBool(string str)
        {
            return str == "1" || str.ToLower() == "yes" || str.ToLower() == "on" || str.ToLower() == "true";
        }

        public string FbsPassword
        {
            get
            {
                var user = GetConfig("FbsPassword");
                return user;
            }
            set
            {
                SaveConfig("FbsPassword", value);
            }
        }
        public string ImportPath
        {
            get
            {
                return GetConfig("ImportPath");
            }
            set
            {
                SaveConfig("ImportPath", value);
            }
        }

        public string ImportCSVPath
        {
            get
            {
                return GetConfig("ImportCSVPath");
            }
            set
            {
                SaveConfig("ImportCSVPath", value);
            }
        }

        /// <summary>
        /// Each receiver gets its own key, "ExportPath_" followed by the enum member's name as
        /// string.Format writes it.
        /// </summary>
        public void SetExportPath(string path, MainTreeType reciever)
        {
            SaveConfig(string.Format("ExportPath_{0}", reciever), path);
        }


        public string GetExportPath(MainTreeType reciever)
        {
            return GetConfig(string.Format("ExportPath_{0}", reciever));
        }


        /// <summary>
        /// This and the next appointment and planning flags all follow IsPlanningStage, which is
        /// fixed to true.
        /// </summary>
        public bool IsStationAppoinmentEnabled
        {
            get
            {
                return IsPlanningStage;
            }
        }


        public bool IsAuditorimAppointmentEnabled
        {
            get
            {
                return IsPlanningStage;
            }
        }


        public bool IsWorkersAppointmentEnabled
        {
            get
            {
                return IsPlanningStage;
            }
        }


        public bool IsDistributionParticipantsEnabled
        {
            get
            {
                return IsPlanningStage;
            }
        }


        public bool IsExpertsPlannigEnabled
        {
            get
            {
                return IsPlanningStage;
            }
        }


        public bool IsExportPpeEnabled
        {
            get
            {
                return true;
            }
        }


        public bool IsPlanningStage
        {
            get
            {
                return true;
            }
        }


        public bool IsSeatingStage
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// IsDistribGia9 is false, so this is always false.
        /// </summary>
        public bool IsSeatingGve
        {
            get
            {
                return IsPlanningStage && IsDistribGia9 && MssqlConnection;
            }
        }

        public bool IsInterreviewEnabled
        {
            get
            {
                return IsDistribGia9;
            }
        }


        public bool IsSecondWaveStage
        {
            get
            {
                return false;
            }
        }


        public bool IsDoublesMerge
        {
            get
            {
                return true;
            }
        }


        public bool ZayavkiValnorenEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Taken from ConsolidationConfig and not from this class's stores.
        /// </summary>
        public bool IsConsolidationEnabled
        {
            get
            {
                return ConsolidationConfig.ConsolidationEnabled;
            }
        }




        /// <summary>
        /// Both registration deadlines are fixed to null.
        /// </summary>
        public DateTime? LastDateOfRegistrationOnMainWave
        {
            get
            {
                return null;
            }
        }

        public DateTime? LastDateOfRegistrationOnAdditionalWave
        {
            get
            {
                return null;
            }
        }


        public string TechPortalAddress
        {
            get
            {
                var tpAdress = GetConfig("TechPortalAddress");
                return tpAdress;
            }
            set
            {
                SaveConfig("TechPortalAddress", value);
            }
        }



        public string TechPortalUser
        {
            get
            {
                return GetConfig("TechPortalUser");
            }
            set
            {
                SaveConfig("TechPortalUser", value);
            }
        }


        public string TechPortalPassword
        {
            get
            {
                return GetConfig("TechPortalPassword");
            }
            set
            {
                SaveConfig("TechPortalPassword", value);
            }
        }


        public string UpdateStoragePath
        {
            get
            {
                var path = GetConfig("UpdateStoragePath");

                return path;
            }
            set
            {
                SaveConfig("UpdateStoragePath", value);
            }
        }


        /// <summary>
        /// bool.ToString writes "True" or "False", and the getter matches "True" exactly, so any
        /// other text, including "true", reads as false. The same rule holds for the other
        /// Update*Enabled flags.
        /// </summary>
        public bool AutomaticDownloadUpdate
        {
            get
            {
                return GetConfig("AutomaticDownloadUpdate") == "True";
            }
            set
            {
                SaveConfig("AutomaticDownloadUpdate", value.ToString());
            }
        }


        public int PrintPullValue
        {
            get
            {
                var val = GetConfigInt("PrintPullValue");

                // Stored values from 1 to 5 pass through; anything else, including a missing key
                // read as 0, gives 1. For example, 3 stays 3 and 7 becomes 1.
                return val > 0 && val <= 5 ? val : 1;
            }

            set
            {
                SaveConfig("PrintPullValue", value.ToString());
            }
        }


        /// <summary>
        /// A missing or non-numeric value reads as 0; no range is enforced on read or write.
        /// </summary>
        public int UpdatePeriodicTime
        {
            get
            {
                return GetConfigInt("UpdatePeriodicTime");
            }
            set
            {
                SaveConfig("UpdatePeriodicTime", value.ToString());
            }
        }

        public int UpdateAtTime
        {
            get
            {
                return GetConfigInt("UpdateAtTime");
            }
            set
            {
                SaveConfig("UpdateAtTime", value.ToString());
            }
        }

        public bool UpdateAtTimeEnabled
        {
            get
            {
                return GetConfig("UpdateAtTimeEnabled") == "True";
            }
            set
            {
                SaveConfig("UpdateAtTimeEnabled", value.ToString());
            }
        }

        public bool UpdateStartupEnabled
        {
            get
            {
                return GetConfig("UpdateStartupEnabled") == "True";
            }
            set
            {
                SaveConfig("UpdateStartupEnabled", value.ToString());
            }
        }

        public bool UpdatePeriodicEnabled
        {
            get
            {
                return GetConfig("UpdatePeriodicEnabled") == "True";
            }
            set
            {
                SaveConfig("UpdatePeriodicEnabled", value.ToString());
            }
        }



        public bool TechPortalEnabled
        {
            get
            {
                // Unlike GetAppConfigBoolValue, only the exact text "1" enables this.
                return ConfigurationManager.AppSettings.Get("TechPortalEnabled") == "1";
            }
        }

        /// <summary>
        /// True only for region code 77.
        /// </summary>
        public bool ExportWithSectionByArea(int regionCode)
        {
            return regionCode == 77;
        }


        /// <summary>
        /// True only for region codes 50 and 77.
        /// </summary>
        public bool PrescheduleWaveAvailable(int regionCode)
        {
            return new int[] { 50, 77 }.Contains(regionCode);
        }

        public int GveMaxFileSize
        {
            get
            {
                var val = GetAppSetting("GveMaxFileSize").To<int>();
                
                // A value that is zero or negative after conversion falls back to 10 * 1024 * 1024
                // = 10485760.
                return val > 0 ? val : 10 * 1024 * 1024; // 10 MB
            }
        }

        public bool PassRennefenMode(int regionCode)
        {
            return regionCode == 77;
        }

        public bool CertificateEnabled
        {
            get
            {
                return false;
            }
        }

        public bool BigBrother
        {
            get
            {
                return this.GetAppConfigBoolValue("BigBrother");
            }
        }


        public DuplicateCheckType DuplicateCheck
        {
            get
            {
                var level = GetConfigInt("DuplicateCheckType");
                // The stored number is used only if it names a defined member. A missing key reads
                // as 0 and is used only if 0 is defined; otherwise, as with any undefined number,
                // the result is BySurnameAndDateOfBirth. The setter stores the member's numeric
                // value.
                return (DuplicateCheckType)(Enum.IsDefined(typeof(DuplicateCheckType), level) ? level : (int)DuplicateCheckType.BySurnameAndDateOfBirth);
            }
            set
            {
                SaveConfig("DuplicateCheckType", ((int)value).ToString());
            }
        }


        public bool AbbyyAuthorization
        {
            get
            {
                // Inverts RbdAuth, so it is true when that setting is missing or not one of
                // ConvertBool's true values.
                return !this.GetAppConfigBoolValue("RbdAuth");
            }
        }


        public DistribType DistribType
        {
            get
            {
                return DistribType.VpnDistribution;
            }
        }


        public bool HidePlanningWorkersOnVoiceExams
        {
            get
            {
                return true;
            }
        }


        public bool PrintOpusBlankWithScale
        {
            get
            {
                return GetAppConfigBoolValue("PrintOpusBlankWithScale");
            }
        }


        /// <summary>
        /// Adds or updates one key in the executable's app config and saves it.
        /// </summary>
        private static void SetSetting(string key, string value)
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            if (config.AppSettings.Settings[key] == null) 
            {
                config.AppSettings.Settings.Add(key, value);
            } 
            else 
            {
                config.AppSettings.Settings[key].Value = value;
            }

            config.Save();
            // Refreshing drops the cached appSettings section, so the next
            // ConfigurationManager.AppSettings read, as in NotDuplexPrintCheck's getter, sees the
            // new value.
            ConfigurationManager.RefreshSection("appSettings");
        }


        public bool EnabledVoicePlanning
        {
            get
            {
                return true;
            }
        }

        public bool GveReportVisible
        {
            get
            {
                return true;
            }
        }

        public bool ExportOpusNumbersVisible
        {
            get
            {
                return true;
            }
        }


        public bool BlockByDateEnabled
        {
            get
            {
                return true;
            }
        }

        public bool OpusReportVisible
        {
            get
            {
                return true;
            }
        }


        public bool StuffOrderVisible
        {
            get
            {
                return true;
            }
        }


        public IOperatorService OperatorService
        {
            // Returns a new OperatorService on every access, so callers share no instance through
            // this property.
            get { return new OperatorService(); }
        }

        /// <summary>
        /// The app setting FastQrLinkPrefix; without it the document type keeps its own name.
        /// </summary>
        public string FastQrLinkPrefix
        {
            get { return GetAppSetting("FastQrLinkPrefix"); }
        }

        /// <summary>
        /// The app setting DocumentTypeFilterNotChanged = 1 offers every document type; by
        /// default the card offers the base kinds only.
        /// </summary>
        public bool IsDocumentTypeFilterNotChanged
        {
            // Only the exact text "1" counts, and a missing key reads as an empty string.
            get { return GetAppSetting("DocumentTypeFilterNotChanged") == "1"; }
        }


        /// <summary>
        /// Test Stages.
        /// </summary>
        private enum Stages
        {
            Sbor,
            Planning,
            Seating,
            SecondWave
        }
    }
}
