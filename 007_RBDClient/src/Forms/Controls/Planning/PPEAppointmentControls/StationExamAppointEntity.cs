/*
 * Holds one station-and-subject row as a plain mutable record. Every property reads and writes its
 * own private field with no validation, conversion or change notification, so setting one value
 * never updates another.
 */
using System;
using RBD.Common.Interfaces;
namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    public class StationExamAppointEntity: IChooseExtension
    {
        /// <summary>
        /// Defaults to Guid.Empty until assigned, and nothing here checks that a real id was set.
        /// </summary>
        private Guid stationId;
        private int stationCode;
        /// <summary>
        /// The string fields start as null, not empty, unless a caller assigns them.
        /// </summary>
        private string stationName;
        private string subjectName;
        /// <summary>
        /// The Sbor-prefixed flags are stored apart from ScanInStation and PrintEvvetia, and
        /// nothing here keeps the two pairs in step.
        /// </summary>
        private bool sborScanInStation;
        private bool sborPrintEvvetia;
        private bool homePpe;
        private bool hospitalPpe;
        private bool ufsinPpe;
        private bool standardTechnology;
        private bool scanInStation;
        private bool printEvvetia;
        private bool voiceTechnology;
        private int subjectCode;
        private bool choose;
        private bool hasChange;
        /// <summary>
        /// Holds the enum's zero value until a caller sets it.
        /// </summary>
        private RBD.Common.Enums.TestTypeCode testTypeCode;
        /// <summary>
        /// Stored text, not computed from the bool flags, so it can disagree with them if only one
        /// side is updated.
        /// </summary>
        private string stationFlagNames;
        public Guid StationId
    {
        get => stationId; set => stationId = value;
    }

    public int StationCode
    {
        get => stationCode; set => stationCode = value;
    }

    public string StationName
    {
        get => stationName; set => stationName = value;
    }

    public string SubjectName
    {
        get => subjectName; set => subjectName = value;
    }

    public bool SborScanInStation
    {
        get => sborScanInStation; set => sborScanInStation = value;
    }

    public bool SborPrintEvvetia
    {
        get => sborPrintEvvetia; set => sborPrintEvvetia = value;
    }

    public bool HomePpe
    {
        get => homePpe; set => homePpe = value;
    }

    public bool HospitalPpe
    {
        get => hospitalPpe; set => hospitalPpe = value;
    }

    public bool UfsinPpe
    {
        get => ufsinPpe; set => ufsinPpe = value;
    }

    public bool StandardTechnology
    {
        get => standardTechnology; set => standardTechnology = value;
    }

    public bool ScanInStation
    {
        get => scanInStation; set => scanInStation = value;
    }

    public bool PrintEvvetia
    {
        get => printEvvetia; set => printEvvetia = value;
    }

    public bool VoiceTechnology
    {
        get => voiceTechnology; set => voiceTechnology = value;
    }

    public int SubjectCode
    {
        get => subjectCode; set => subjectCode = value;
    }

    public bool Choose
    {
        get => choose; set => choose = value;
    }
    
    /// <summary>
    /// No setter in this class raises this flag, so a caller that edits a row must set it.
    /// </summary>
    public bool HasChange
    {
        get => hasChange; set => hasChange = value;
    }

    public RBD.Common.Enums.TestTypeCode TestTypeCode
    {
        get => testTypeCode;
        set => testTypeCode = value;
    }

    public string StationFlagNames
    {
        get => stationFlagNames;
        set => stationFlagNames = value;
    }
    }
}
