using System;
using System.Xml.Serialization;
using RBD.Client.Services.Export;
using RBD.Common.Enums;
using TORNETOR.Client.Dto;

namespace RBD.Client.Services.Import.DataSource
{
    /// <summary>
    /// Who sent an exchange package (its type, code, its municipality and school keys) and what it
    /// holds (ExportSettings).
    /// </summary>
    [Serializable]
    public class SenderInfo
    {
        public SenderInfo()
        {
            ExportSettings = new ExportSettings();
        }

        public ImportSenderType SenderType { get; set; }

        public string SenderCode { get; set; }

        public Guid SenderId { get; set; }

        public GovernmentKeyDto SenderMOYO { get; set; }

        public SchoolKeyDto SenderOY { get; set; }

        public ExportSettings ExportSettings { get; set; }

        /// <summary>The sender's name, as written into the package.</summary>
        public string SenderName { get; set; }

        /// <summary>The version of the client that wrote the package.</summary>
        public string Version { get; set; }

        /// <summary>When the package was written.</summary>
        public DateTime ExportDate { get; set; }

        /// <summary>The date of the sender's last import here, as shown ("---" when none).</summary>
        [XmlIgnore]
        public string SenderLastImportDate { get; set; }

        /// <summary>The sending municipality's id; Guid.Empty when the package names none.</summary>
        [XmlIgnore]
        public Guid MOYOId
        {
            get { return SenderMOYO != null ? SenderMOYO.DtoID : Guid.Empty; }
        }

        /// <summary>The sending school's id; Guid.Empty when the package names none.</summary>
        [XmlIgnore]
        public Guid OYId
        {
            get { return SenderOY != null ? SenderOY.DtoID : Guid.Empty; }
        }

        /// <summary>The sender as shown to the user: school or municipality code and name, else its code.</summary>
        [XmlIgnore]
        public string CodeName
        {
            get
            {
                if (SenderOY != null)
                    return string.Format("{0} {1}", SenderOY.SchoolCode, SenderOY.SchoolName).Trim();
                if (SenderMOYO != null)
                    return string.Format("{0} {1}", SenderMOYO.GovernmentCode, SenderMOYO.GovernmentName).Trim();
                return SenderCode;
            }
        }

        /// <summary>CodeName with the sender's id, for senders told apart by id (exam points).</summary>
        [XmlIgnore]
        public string ExCodeName
        {
            // A label set by the reader of the package (an exam point's code and name) is shown as set.
            get { return _exCodeName ?? string.Format("{0} ({1})", CodeName, SenderId); }
            set { _exCodeName = value; }
        }

        private string _exCodeName;
    }
}
