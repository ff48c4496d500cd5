using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Export
{
    /// <summary>
    /// What an exchange package holds: which kinds of objects and planning, for which exams and
    /// exam dates, and how it is laid out. A package holds everything unless told otherwise.
    /// </summary>
    [Serializable]
    public class ExportSettings
    {
        public ExportSettings()
        {
            ExportParticipants = true;
            ExportPpe = true;
            ExportExperts = true;
            ExportWorkers = true;
            ExportPlanning = true;
            ExportAuditoriumsPlanning = true;
            ExportParticipantsPlanning = true;
            ExportPpeWorkersPlanning = true;
            BlockTypeSelections = true;
            ExportedExamsIds = new HashSet<int>();
            ExportedExamsDates = new HashSet<string>();
        }

        public bool ExportParticipants { get; set; }

        public bool ExportPpe { get; set; }

        public bool ExportExperts { get; set; }

        public bool ExportWorkers { get; set; }

        public bool ExportPlanning { get; set; }

        public bool ExportAuditoriumsPlanning { get; set; }

        public bool ExportParticipantsPlanning { get; set; }

        public bool ExportPpeWorkersPlanning { get; set; }

        /// <summary>The receiver may not choose which kinds of objects to take.</summary>
        public bool BlockTypeSelections { get; set; }

        /// <summary>Objects tied to another municipality or school are deleted at the receiver.</summary>
        public bool CorrectedExport { get; set; }

        public bool SectionByArea { get; set; }

        public bool GroupByArea { get; set; }

        /// <summary>The exams the package holds (ExamGlobalID); empty means all.</summary>
        public HashSet<int> ExportedExamsIds { get; set; }

        public HashSet<string> ExportedExamsDates { get; set; }
    }
}
