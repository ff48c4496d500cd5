/*
 * Describes one auditorium in a report row, together with its station, government and area.
 * Read-only properties turn its numeric flags into short display labels. The exam-form label also
 * calls PreparationAuditoryVolumePolicy to turn the verbal seat count into a volume figure.
 */
using System;

using RBD.Client.Domain.Queryes;


namespace RBD.Client.Common.Entity.Reporting
{
    public class ParamsVolumeAuditoriumsItem
    {
        public Guid StationId { set; get; }
        public string StationCode { set; get; }
        public string StationName { set; get; }
        public Guid GovernmentId { set; get; }
        public string GovernmentCode { set; get; }
        public string GovernmentName { set; get; }
        public Guid AreaId { set; get; }
        public string AreaCode { set; get; }
        public string AreaName { set; get; }
        public string sVolume { set; get; }
        public string AuditoriumCode { set; get; }
        public string AuditoriumName { set; get; }
        public long PlacesCount { set; get; }
        public long VideoControl { set; get; }
        public long LimitPotencial { set; get; }
        public int ExamFormInt { set; get; }
        public int VerbalPlacesCount { set; get; }
        /// <summary>
        /// Only the exact value 1 counts as present, so 0, 2 or any other value shows a dash.
        /// </summary>
        public string VideoControlString { get { return VideoControl == 1 ? "есть" : "-"; } }
        /// <summary>
        /// Only 1 selects the special label, and every other value falls back to the ordinary one.
        /// </summary>
        public string LimitPotencialString { get { return LimitPotencial == 1 ? "спец" : "обычн"; } }

        public string ExamFormString
        {
            get
            {
                // Only codes 2 and 4 get their own labels, while 0 and any unknown code both show
                // a dash.
                switch (ExamFormInt)
                { 
                    case 0:
                        return "-";
                    case 2:
                        // For code 2 the text includes the volume that
                        // PreparationAuditoryVolumePolicy computes from VerbalPlacesCount, so that
                        // count must be set before this property is read.
                        return String.Format("провед ({0})", PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(VerbalPlacesCount));
                    case 4:
                        return "подгот";
                    default:
                        return "-";
                }

            }
        }
    }
}
