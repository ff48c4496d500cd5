/*
 * Extension methods over a station auditorium's exam appointments. Two of them read and adjust
 * per-exam numbers on the Appointments list. The adjusting one creates an appointment on first use
 * and drops it once its place count falls to zero or below. GetAppointType classifies the
 * auditorium from its first appointment and the exam catalogue, and GetRequiredRoles passes that
 * class to WorkerPolicy to get the roles needed to staff it.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Stations.Entities;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.Extensions
{
    public static class StationAuditoriumEntityExtensions
    {
        public static int ReservedOnExam(this StationAuditoriumEntity auditorium, int examGlobalId)
        {
            AuditoriumAppointmentEntity item = auditorium.Appointments.FirstOrDefault(x => x.ExamGlobalId == examGlobalId);
            // This reads Capacity, not the PlacesCount that AddAppointExam adjusts; when no
            // appointment matches, item is null and 0 is the fallback passed to Return.
            return item.Return(x => x.Capacity, 0);
        }

        public static void AddAppointExam(this StationAuditoriumEntity auditorium, int examGlobalId, int placeCount)
        {
            if (!auditorium.AppointmentExamGlobalIds.Contains(examGlobalId))
                auditorium.Appoint(examGlobalId, false, 0, true, 0);

            AuditoriumAppointmentEntity item = auditorium.Appointments.First(x => x.ExamGlobalId == examGlobalId);
            // placeCount may be negative to release places: with 5 places, adding -5 leaves 0 and
            // the appointment is removed below.
            item.PlacesCount += placeCount;
            if (item.PlacesCount <= 0)
            {
                auditorium.Appointments.Remove(item);
            }
        }

        public static AuditoriumAppointType GetAppointType(this StationAuditoriumEntity auditorium)
        {
            // Only the first appointment decides the type, so the result depends on the order of
            // Appointments.
            AuditoriumAppointmentEntity appointment = auditorium.Appointments.FirstOrDefault();

            if (appointment == null)
                return AuditoriumAppointType.None;

            if (!DatExams.Find(appointment.ExamGlobalId).IsVoice)
                return AuditoriumAppointType.Written;
            
            if (auditorium.IsAppointmentOnVoiceExam)
                return AuditoriumAppointType.Voice;
            
            return AuditoriumAppointType.Preparation;
        }

        public static System.Collections.Generic.IEnumerable<WorkerRoleCode> GetRequiredRoles(this StationAuditoriumEntity auditorium)
        {
            return WorkerPolicy.GetRequiredRoles(GetAppointType(auditorium));
        }

        public static string GetSpecializationNames(this StationAuditoriumEntity auditorium)
        {
            var subjects = DatSubjects.FindAll(auditorium.Specializations.ToArray());
            return string.Join(", ", subjects.Select(x => x.SpecializationName).Distinct().OrderBy(x => x).ToArray());
        }
    }
}
