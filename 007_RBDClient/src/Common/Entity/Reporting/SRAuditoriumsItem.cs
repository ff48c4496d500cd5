/*
 * Holds one auditorium row of a station report for an exam. Two values are computed on every read
 * instead of stored: WorkedPlacesCount from PlacesCount through PreparationAuditoryVolumePolicy,
 * and MainManager from Managers. Clone is shallow, so the clone shares the Managers list with the
 * original.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Domain.Queryes;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity.Reporting
{
    public class SRAuditoriumsItem : ICloneable
    {
        public Guid StationId { get; set; }

        public Guid AuditoriumId { get; set; }

        public Guid GovernmentId { get; set; }

        public string AuditoriumCode { get; set; }

        public string AuditoriumName { get; set; }

        public ExamFormatCode AuditoriumFormatCode { get; set; }
 
        public string AuditoriumFormatName { get; set; }

        public int LimitPotencial { get; set; }

        public string Subjects { get; set; }

        public long PlantingPeoples { get; set; }

        public long WorkedPlacesCount
        {
            get
            {
                // Follows the current PlacesCount, so changing PlacesCount changes this value too.
                return PreparationAuditoryVolumePolicy.GetWorkPlaceCount(PlacesCount);
            }
        }

        public List<SRWorkerItem> Managers { get; set; }

        public string MainManager
        {
            // Returns the first manager's full name, or an empty string when Managers is null or
            // empty.
            get { return Managers != null && Managers.Count > 0 ? Managers[0].FullFIO : string.Empty; }
        }

        public ExamForm ExamForm { get; set; }

        public long PlacesCount { get; set; }

        public int ExamGlobalId { get; set; }

        public int IsPreparation { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
