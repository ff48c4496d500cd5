/*
 * Holds the settings of one named import profile, stored with XmlSerializer. IsNew is marked
 * XmlIgnore, so it is never written and reads back as false.
 */
using System;
using System.Xml.Serialization;

namespace RBD.Client.Services.Import.Profiles
{
    [Serializable]
    public class ImportProfile
    {
        [XmlIgnore]
        public bool IsNew { get; set; }

        public string Name { get; set; }

        public bool ImportObsoleteSborData { get; set; }

        public bool ImportObsoletePlanningData { get; set; }

        public bool PlanningFullReload { get; set; }

        public bool PlanningAdd { get; set; }

        public bool DeleteSeatOrPPEExportPrefix { get; set; }

        public YORules YORules { get; set; }

        public ParticipantRules ParticipantRules { get; set; }

        public StationRules StationRules { get; set; }

        public StationWorkerRules StationWorkerRules { get; set; }

        /// <summary>
        /// Creating all four rule objects here keeps them non-null for a new profile. XmlSerializer
        /// also calls this constructor, so rule sets missing from stored XML keep these defaults.
        /// </summary>
        public ImportProfile()
        {
            YORules = new YORules();
            ParticipantRules = new ParticipantRules();
            StationRules = new StationRules();
            StationWorkerRules = new StationWorkerRules();
        }
    }
}
