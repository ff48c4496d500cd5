/*
 * Carries one participant's placement for an exam at a station; IsManual is true exactly when
 * AuditoriumId holds a value, and false when it is null.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments
{
    public class ParticipantOnExamDto
    {
        public Guid StationId { get; set; }
        public int ExamGlobalId { get; set; }
        public Guid ParticipantId { get; set; }
        public LimitPotencial LimitPotencial { get; set; }
        public Guid? AuditoriumId { get; set; } //Аудитория выбрана вручную

        public bool IsManual
        {
            get { return AuditoriumId.HasValue; }
        }
    }
}
