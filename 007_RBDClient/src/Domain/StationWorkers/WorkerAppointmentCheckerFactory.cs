/*
 * Chooses which checker validates placing a station worker in a position for an exam. Position is
 * tested first, then test type, then role, so the outside-auditorium organiser and interlocutor
 * checks never depend on the exam. The shorter overload forwards to the full one with an empty
 * list of appointment subjects.
 */
namespace RBD.Client.Domain.StationWorkers
{
    using System.Collections.Generic;
    using RBD.Common.Enums;

    public class WorkerAppointmentCheckerFactory
    {
        /// <summary>
        /// Outside-auditorium organisers and interlocutors get a checker for every test type, and
        /// it uses the subject list. All other positions are checked only on ЕГЭ (Ege) exams. Otherwise
        /// Empty is returned.
        /// </summary>
        public static AppointWorkerChecker GetChecker(WorkerPositionCode position, WorkerRoleCode? roleCode, IEnumerable<int> workerSubjects, DatExams exam, IEnumerable<int> subjectsForAppointment)
        {
            switch (position)
            {
                case WorkerPositionCode.OrganizerOutAuditorium:
                    return new AppointOrganizerOutAuditoriumCheckerSameSpeciality(workerSubjects, subjectsForAppointment);

                case WorkerPositionCode.Interlocutor:
                    return new AppointOrganizerInterlocutor(workerSubjects, subjectsForAppointment);
            }

            if (exam.TestTypeCode != (int)TestTypeCode.Ege)
                return AppointWorkerChecker.Empty;

            switch (position)
            {
                case WorkerPositionCode.Organizer:
                    // Organizer and Technical share the same-speciality checker, and both get the
                    // exam's single subject code rather than the list of appointment subjects.
                    return new AppointWorkerCheckerSameSpeciality(workerSubjects, exam.SubjectCode.SubjectCode);

                case WorkerPositionCode.Technical:
                    // A null roleCode matches neither comparison, so a technical worker with no
                    // role still gets the speciality checker; only Backup and Unknown skip the
                    // check.
                    if (roleCode == WorkerRoleCode.Backup || roleCode == WorkerRoleCode.Unknown)
                        return AppointWorkerChecker.Empty;
                    return new AppointWorkerCheckerSameSpeciality(workerSubjects, exam.SubjectCode.SubjectCode);

                case WorkerPositionCode.Laborant:
                    return new AppointWorkerCheckerLaborant(workerSubjects, exam.SubjectCode.SubjectCode);

                case WorkerPositionCode.ChemicalExpert:
                    return new AppointWorkerCheckerChemicalExpert(workerSubjects, exam.SubjectCode.SubjectCode);

                case WorkerPositionCode.OrganizerOutAuditorium:
                case WorkerPositionCode.Interlocutor:
                default:
                    return AppointWorkerChecker.Empty;
            }
        }

        public static AppointWorkerChecker GetChecker(WorkerPositionCode position, WorkerRoleCode? roleCode, IEnumerable<int> workerSubjects, DatExams exam)
        {
            // The empty list reaches only the OrganizerOutAuditorium and Interlocutor checkers,
            // which are the only ones that take the appointment subjects.
            return GetChecker(position, roleCode, workerSubjects, exam, new List<int>());
        }
    }
}
