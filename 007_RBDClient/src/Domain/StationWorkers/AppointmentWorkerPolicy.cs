using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Extensions;
using RBD.Client.Services;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StationWorkers
{
    /// <summary>
    /// Правила назначения работников на пункты проведения экзамена.
    /// </summary>
    public static class AppointmentWorkerPolicy
    {
        private static List<WorkerPositionCode> _workerPositionCodesForWorkerSpecializationCheck;

        static AppointmentWorkerPolicy()
        {
            // Exam type codes whose exams trigger the specialization check; the list is public
            // through the getter and can be changed by callers.
            TestTypeCodesForWorkerSpecializationCheck = new List<int>
                                                            {
                                                                4,
                                                            };

            InitWorkerPositionCodes();
        }

        private static void InitWorkerPositionCodes()
        {
            _workerPositionCodesForWorkerSpecializationCheck = new List<WorkerPositionCode>()
                                                                   {
                                                                       WorkerPositionCode.Laborant,
                                                                       WorkerPositionCode.Operator,
                                                                       WorkerPositionCode.Interlocutor,
                                                                   };
        }

        /// <summary>
        /// Получить должности, для которых действует проверка специализации работников.
        /// </summary>
        public static int[] GetWorkerPositionCodesForWorkerSpecializationCheck()
        {
            // The enum values are cast to their underlying int codes; a new array is built on each
            // call, so callers cannot change the stored list.
            var res = _workerPositionCodesForWorkerSpecializationCheck.Cast<int>().ToArray();
            return res;
        }

        /// <summary>
        /// Получить коды должностей, которые не должен занимать один и тот же работник на одном экзамене.
        /// </summary>
        public static int[] GetWorkerPositionCodesShouldNotBeTheSame()
        {
            // A worker may hold at most one of these positions on the same exam.
            var notBeTheSameWorkerPositionCodes = new List<WorkerPositionCode>()
                                                                   {
                                                                       WorkerPositionCode.Operator,
                                                                       WorkerPositionCode.Laborant,
                                                                       WorkerPositionCode.PrintOperator
                                                                   };
            var res = notBeTheSameWorkerPositionCodes.Cast<int>().ToArray();
            return res;
        }

        /// <summary>
        /// типы экзаменов, с учетом которых нужно проводить проверки на специализацию работников.
        /// </summary>
        public static List<int> TestTypeCodesForWorkerSpecializationCheck { get; private set; }

        /// <summary>
        /// Количество организаторов в аудитории.
        /// </summary>
        public static int GetOrganizatorInAuditoriumCount()
        {
            // Fixed at two organizers per auditorium; nothing reads a setting here.
            const int DefaultOrganizatorInAuditoriumCount = 2;
            int organizatorInAuditoriumCount = DefaultOrganizatorInAuditoriumCount;
            return organizatorInAuditoriumCount;
        }

        /// <summary>
        /// Количество лаборантов, которое нужно назначить для работы на пункт проведения экзамена, 
        /// если план рассадки пользователь планирует формировать вместе с назначением персонала 
        /// для работы на пункте проведения экзамена.
        /// </summary>
        public static int GetLaborantCount(int[] examIds)
        {
            // At most one laboratory assistant per site, regardless of how many exams need
            // laboratories.
            if (RbdSettings.NeedLaboratories(examIds))
                return 1;
            
            return 0;
        }

        private static IKeyCode Key
        {
            // The key is resolved from the container on every access rather than stored.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        /// <summary>
        /// Количество интерлокуторов (необходимое).
        /// </summary>
        public static int GetInterlocutorCount(int[] examIds, ExamFormatCode examFormatCode)
        {
            // Interlocutors are needed only in the GiaDistrib key mode and for the oral format;
            // then one per exam, e.g. three exam ids give three.
            if (Key.IsGiaDistrib() && examFormatCode == ExamFormatCode.WithOral)
                return examIds.Length;

            return 0;
        }
    }
}
