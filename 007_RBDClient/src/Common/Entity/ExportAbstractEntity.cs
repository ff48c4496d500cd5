/*
 * Carries one export item's code, name, progress and planned and actual counts, adding to the
 * ChooseEntity selection flags. Read-only properties derive display values from the stored ones,
 * and a write-only property turns an integer into the PPELocked flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.Common.Entities.UIEntities;

namespace RBD.Client.Common.Entity
{
    public class ExportAbstractEntity : ChooseEntity, IExportObjectId
    {
        /// <summary>
        /// This Guid Id hides the Object Id inherited from ChooseEntity, so code holding a
        /// ChooseEntity reference uses that other, separate property.
        /// </summary>
        public Guid Id { get; set; }

        public Color? Color { get; set; }

        public CellBackgroundColor CellBackgroundColor { get; set; }

        public Int32 Code { get; set; }

        public String Name { get; set; }

        public Int32 Ate { get; set; }

        public Int32 Progress { get; set; }

        public DateTime? LastExportDate { get; set; }

        public Int32 ParticipantCount { get; set; }

        public Int32 PPECount { get; set; }

        public Int32 ExpertCount { get; set; }

        public Int32 WorkerCount { get; set; }

        public Int32 AuditoriumCount { get; set; }

        public Int32 ExamPlannedCount { get; set; }

        public Int32 ParticipantPlannedCount { get; set; }

        public Int32 ParticipantWithoutGiaCount { get; set; }

        public String ParticipantForPpe
        {
            // E.g. ParticipantPlannedCount 120 and ParticipantWithoutGiaCount 5 give "120(5)".
            get { return String.Format("{0}({1})", ParticipantPlannedCount, ParticipantWithoutGiaCount); }
        }

        public Int32 OYPlannedCount { get; set; }

        public Int32 PPEPlannedCount { get; set; }

        public Int32 WorkerPlannedCount { get; set; }

        public Int32 AuditoriumPlannedCount { get; set; }

        public Int32 MoyoCode { get; set; }

        public Int32 OyCount { get; set; }
        
        public Boolean IsBad { get; set; }

        public Boolean PPELocked { get; set; }

        public Int32 PPELockedProperty
        {
            // Any positive number sets PPELocked to true; zero or a negative number sets it to
            // false.
            set { PPELocked = value > 0; }
        }
        public Guid? AreaId { get; set; }

        public List<Guid> AreaIds
        {
            // Builds a new list on every read, holding AreaId when set and empty otherwise, so
            // changing the result never changes the entity.
            get
            {
                if (AreaId.HasValue)
                {
                    return new List<Guid> { AreaId.Value };
                }

                return new List<Guid>();
            }
        }
        
    }
}
