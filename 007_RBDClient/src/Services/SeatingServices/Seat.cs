using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.Windsor;
using RBD.Client.Domain;
using RBD.Client.Domain.Participants;
using RBD.Client.Services.LogServices;
using RBD.Client.Services.SeatingServices.DBExecutors;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Extensions;
using RBD.Client.Services.SeatingServices.SeatExecutors;

namespace RBD.Client.Services.SeatingServices
{
    /// <summary>
    /// Представляет собой процесс рассадки в ппэ
    /// </summary>
    internal class Seat
    {
        /// <summary>
        /// Последняя выбранный пользователем параметры
        /// </summary>
        private static ParametersSeating Parameters;

        /// <summary>
        /// Ппэ
        /// </summary>
        private static List<StationEntitySeating> Stations;

        /// <summary>
        /// Участники
        /// </summary>
        private static List<ParticipantEntitySeating> Participants;

        /// <summary>
        /// Работники
        /// </summary>
        private static List<WorkerEntitySeating> Workers;

        /// <summary>
        /// Возвращает код регистрации
        /// </summary>
        /// <returns>Код регистрации</returns>
        public static int RegistrationCode()
        {
            return RegistrationCode(DateTimeService.Now);
        }

        /// <summary>
        /// Возвращает код регистрации
        /// </summary>
        /// <returns>Код регистрации</returns>
        public static int RegistrationCode(DateTime date)
        {
            // Digits of year, hour, month and day form an eight-digit number, then XOR with a
            // fixed constant. The code changes every hour, so two calls straddling an hour
            // boundary differ.
            return date.ToString("yyHHMMdd").To<int>() ^ 13051974;
        }

        /// <summary>
        /// Сообщения рассадки для отображения пользователю
        /// </summary>
        public static event Action<string> Message;

        /// <summary>
        /// Как бы выполняет рассадку
        /// </summary>
        /// <param name="parametersSeating">параметры</param>
        /// <returns>Отчет о рассадке</returns>
        public static SeatingReport TrySeat(ParametersSeating parametersSeating)
        {
            // State is held in static fields shared by TrySeat and ExecuteSeat, so concurrent runs
            // would overwrite each other's lists.
            Parameters = parametersSeating;
            Stations = FillStations(Parameters);
            Participants = FillParticipants(Parameters);
            // Sorting must precede handing stations to the executor, since it fills them in list
            // order.
            Stations.SortBy(Parameters.FillOrder);
            Executor
                .AddStation(Stations)
                .AddParticipants(Participants)
                .Execute(Parameters);

            // Workers are loaded only after participants are placed, because appointment follows
            // the trial seating.
            Workers = FillWorkers(Parameters);
            Executor.AppointWorkers(Workers);

            var report = new SeatingReport(Stations, Participants);
            var participants = new ParticipantsWithoutGiaAllowed(Parameters.ExamGlobalIds, Parameters.Stations).Execute();
            // The empty array is replaced straight away; only the query result reaches the report.
            ParticipantExamStationEntity[] participantsNegative = new ParticipantExamStationEntity[0];
            participantsNegative = new ParticipantsWithNegativeDecisions(Parameters.ExamGlobalIds, Parameters.Stations).Execute();
            report.AddParticipantsWithoutGiaAllowed(participants, participantsNegative);
            // A requested station counts as failed when the loader returned no entity for it, i.e.
            // it is missing from Stations.
            report.AddBadStations(
                parametersSeating.Stations.Except(
                    Stations.Select(x => x.StationId)
                )
            );

            return report;
        }

        /// <summary>
        /// Выполняет рассадку
        /// </summary>
        /// <param name="parametersSeating">параметры</param>
        /// <returns>Отчет о рассадке</returns>
        public static SeatingReport ExecuteSeat(ParametersSeating parametersSeating)
        {
            var report = TrySeat(parametersSeating);
            // All requested stations failed, so nothing is written and the trial report is
            // returned as is.
            if (report.GetBadStations().Length == parametersSeating.Stations.Length)
            {
                // ни один из выбранных ппэ не прошел пробной рассадки
                if (Message != null)
                {
                    Message("Ни один из выбранных ППЭ не прошел пробной рассадки.\nПодробная информация в отчете.");
                }
                return report;
            }
            // выбрать только те ппэ, которые прошли пробную рассадку
            var badstationids = report.GetBadStations();
            if (badstationids.Length > 0)
            {
                // Failed stations are removed and the executor reloaded so only stations that
                // passed the trial are written. When none failed, the executor keeps the stations
                // set during TrySeat.
                Stations = Stations.Where(x => !badstationids.Contains(x.StationId)).ToList();
                Executor.AddStation(Stations);
            }

            // Places are loaded before allowed places are created, since creation depends on them.
            Executor.LoadPlaces(parametersSeating.ExamGlobalIds);

            Executor.CreateAllowPlaces(parametersSeating);

            // The log entry is written only after a real seating, never for a pure trial run.
            SeatingLog(parametersSeating, report);

            if (Message != null && !Modules.IsSeatingControlReport)
            {
                Message("Рассадка выполнена. Подробная информация в отчете.");
            }

            return report;
        }

        /// <summary>
        /// Занести запись в лог рассадки
        /// </summary>
        private static void SeatingLog(ParametersSeating parametersSeating, SeatingReport report)
        {
            var stations = parametersSeating.Stations;
            // The date comes from the first matching exam, so all chosen exams are assumed to
            // share one date. First throws when no exam matches.
            var examDate = DatExams
                .FindAll(x => parametersSeating.ExamGlobalIds.Contains(x.ExamGlobalID))
                .First()
                .ExamDate;
            SeatingLogService.SeatingSuccessful(stations, examDate, report);
        }

        /// <summary>
        /// Загружает ппэ согласно данным о рассадке
        /// </summary>
        /// <param name="parameters">Параметры рассадки</param>
        /// <returns>Список ппэ</returns>
        private static List<StationEntitySeating> FillStations(ParametersSeating parameters)
        {
            return StationsExecutor.GetStationEntity(parameters);
        }

        /// <summary>
        /// Загружает участников согласно данным о рассадке
        /// </summary>
        /// <param name="parameters">Параметры рассадки</param>
        /// <returns>Список участников</returns>
        private static List<ParticipantEntitySeating> FillParticipants(ParametersSeating parameters)
        {
            return ParticipantsExecutor.GetStationEntity(parameters);
        }

        /// <summary>
        /// Загружает работников согласно данным о рассадке
        /// </summary>
        /// <param name="parameters">Параметры рассадки</param>
        /// <returns>Список работников</returns>
        private static List<WorkerEntitySeating> FillWorkers(ParametersSeating parameters)
        {
            return WorkersExecutor.GetWorkerEntity(parameters);
        }

        /// <summary>
        /// Сервис для изменения данных в бд
        /// </summary>
        private static SeatExecutor Executor
        {
            get
            {
                // Resolved on every access, so reuse of one executor between calls depends on its
                // container lifestyle.
                return WinsdorContainer.GetContainer.Resolve<SeatExecutor>()  ;
            }
        }

        private static IDateTimeService DateTimeService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }
    }
}
