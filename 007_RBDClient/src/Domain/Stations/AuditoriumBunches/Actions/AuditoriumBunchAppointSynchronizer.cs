/*
 * Rebuilds a bunch's appointment list from the exam appointments of its auditoriums, pairing each
 * oral exam with its written exam and a place count. For a standard bunch the count is the
 * smallest of three values: the preparation appointment's capacity, the places reserved for that
 * exam across all voice auditoriums, and the places reserved for the written exam in the written
 * auditorium. A single-auditorium bunch gets one place per appointment instead. The list is
 * cleared first, so an exception thrown inside the loop leaves it partly rebuilt.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.Extensions;

namespace RBD.Client.Domain.Stations.AuditoriumBunches.Actions
{
    public class AuditoriumBunchAppointSynchronizer: IAuditoriumBunchAction
    {
        public void Execute(AuditoriumBunch bunch)
        {
            bunch.Appointments.Clear();

            // A bunch for which IsLock reports true is left with an empty appointment list.
            if (bunch.IsLock())  
                return;

            var preparationappointments = bunch.PreparationAuditorium.Appointments;//все назначения

            foreach (var preparationappointment in preparationappointments)
            {

                var voiceExamGlobalId = preparationappointment.ExamGlobalId;
                var preparationAuditoriumCapacity = preparationappointment.Capacity;

                var voiceReserved = bunch.VoiceAuditoriums.Sum(x => x.ReservedOnExam(voiceExamGlobalId));
                // Example: capacity 10 and voice reservations of 4 and 3 give 7; 5 written
                // reservations below then cut it to 5.
                var capacity = Math.Min(preparationAuditoriumCapacity, voiceReserved);


                //Письменная подготовка
                var exam = DatExams.Find(voiceExamGlobalId).TryFindWrittenExam();
                if (exam == null)
                {
                    throw new ApplicationException("Не найден соответствующий письменный экзамен");
                }

                if (bunch.WithWritten)
                {
                    var writtenReserved = bunch.WrittenAuditorium.ReservedOnExam(exam.ExamGlobalID);
                    capacity = Math.Min(capacity, writtenReserved);
                }
                else
                {
                    //этого быть не должно
                    //типа публичный экзамен без письменной части
                    throw new ApplicationException("Устная часть без письменной не реализована");
                }

                // Exam pairs with no places left produce no appointment.
                if (capacity > 0)
                {
                    var appoint = new AuditoriumBunchAppoint(exam.ExamGlobalID, voiceExamGlobalId)
                    {
                        PlaceCount = capacity
                    };
                    bunch.Appointments.Add(appoint);
                }
            }
        }

        public void Execute(AuditoriumBunchSingleton bunch)
        {
            bunch.Appointments.Clear();

            var auditoriumAppointments = bunch.Auditorium.Appointments;//все назначения

            foreach (var auditoriumAppointment in auditoriumAppointments)
            {
                var voiceExamGlobalId = auditoriumAppointment.ExamGlobalId;
                var capacity = auditoriumAppointment.Capacity;//Места

                //Письменная подготовка
                var exam = DatExams.Find(voiceExamGlobalId).TryFindWrittenExam();
                if (exam == null)
                {
                    throw new ApplicationException("Не найден соответствующий письменный экзамен");
                }

                // Any appointment with positive capacity is recorded with exactly one place,
                // whatever its capacity.
                if (capacity > 0)
                {
                    var appoint = new AuditoriumBunchAppoint(exam.ExamGlobalID, voiceExamGlobalId)
                    {
                        PlaceCount = 1
                    };
                    bunch.Appointments.Add(appoint);
                }
            }
        }
    }
}
