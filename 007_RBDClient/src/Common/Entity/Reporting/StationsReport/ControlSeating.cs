/*
 * Holds header data for a station seating-control report, such as the wave, test type, exam form
 * and fill-method labels. The per-station rows are kept in Stations.
 */
using System.Linq;
using RBD.Common.Enums;


namespace RBD.Client.Common.Entity.Reporting.StationsReport
{
    public class ControlSeating
    {
        public string WaveName { get; set; }
        public string TestTypeName { get; set; }
        public string ExamFormName { get; set; }
        public string AuditoriumFillMethodName { get; set; }
        public string[] ParamNames { get; set; }


        public string ParamNamesString
        {
            get
            {
                // Joins the parameter names with HTML line breaks. string.Join throws if
                // ParamNames is null, and an empty array gives an empty string.
                return string.Join("<br/>", ParamNames);
            }
        }

        public string MinParticipants { get; set; }
        public StationSeatingItem[] Stations { get; set; }
        public string ExamDate { get; set; }
        public TestTypeCode TestTypeCode { get; set; }
        public GiaForm ExamForm { get; set; }
    }
}
