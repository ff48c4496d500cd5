using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using System.Runtime.CompilerServices;

namespace RBD.Client.Services.LogServices
{
    /// <summary>
    /// Служба для записи действия с рассадкой в БД
    /// </summary>
    public class SeatingLogService : LogServiceBase
    {
        /// <summary>
        /// Loads every log row of the Seating type and reads it into a SeatingAction as RbdLogService
        /// reads a log row. Returns an empty list when there are no such rows.
        /// </summary>
        public static List<SeatingAction> GetLogs()
        {
            var ret = new List<SeatingAction>();
            var seatingRows = UsrData.FindAll(Restrictions.Eq("UsrDataType", UsrDataType.Seating));
            foreach (var usrData in seatingRows)
            {
                ret.Add((SeatingAction)RbdLogService.Deserialize(usrData.Data, UsrDataType.Seating));
            }
            return ret;
        }

        /// <summary>
        /// Метод формирующий объекты для отображения детального представления истории
        /// </summary>
        public static IEnumerable<SeatingLogEntity> GetLogEntities()
        {
            // Flattens each action into one entity per station, so an action over three stations
            // yields three history rows. Station code and name are looked up for each id.
            foreach (var card in GetLogs())
            {
                foreach (var stationId in card.StationIds)
                {
                    var station = RbdStations.Find(stationId);
                    yield return new SeatingLogEntity()
                    {
                        Action = card.Action,
                        //Реквизиты штампа
                        StationId = stationId,
                        StationCode = station.StationCode,
                        StationName = station.StationName,
                       
                        CreateDate = card.CreateDate,
                        ExamDate = card.ExamDate,
                        Login = card.Login,
                        UserName = card.UserName
                    };
                }
            }
        }

        /// <summary>
        /// Метод формирующий объекты для отображения детального представления истории по чужой РЦОИ
        /// </summary>
        public static IEnumerable<SeatingLogEntity> GetAlienLogEntities()
        {
            // Flattens actions the same way as GetLogEntities but skips the station lookup,
            // because stations of another centre may be absent locally. StationCode and
            // StationName stay unset.
            foreach (var card in GetLogs())
            {
                foreach (var stationId in card.StationIds)
                {
                    yield return new SeatingLogEntity()
                    {
                        Action = card.Action,
                        //Реквизиты штампа
                        StationId = stationId,
                        CreateDate = card.CreateDate,
                        ExamDate = card.ExamDate,
                        Login = card.Login,
                        UserName = card.UserName
                    };
                }
            }
        }

        /// <summary>
        /// Логгируем импорт рассадки
        /// </summary>
        public static void ImportSeating(Guid[] stationIds, string examDate)
        {
            AddSeating(stationIds, examDate, SeatingActionEnum.Import);
        }

        /// <summary>
        /// Логгируем печать отчетав
        /// </summary>
        public static void StationReports(Guid[] stationIds, string examDate)
        {
            // AddSeating returns null when logging is not allowed, so the flush happens only when
            // a row was actually created.
            var usrData = AddSeating(stationIds, examDate, SeatingActionEnum.StationReports);
            if (usrData != null)
            {
                usrData.SaveAndFlush();
            }
        }

        /// <summary>
        /// Логгируем рассадку по штампам
        /// </summary>
        public static void SeatingSuccessful(Guid[] stationIds, string examDate, RBD.Client.Services.SeatingServices.Entity.SeatingReport report)
        {
            // The report argument is not written to the log; only stations, exam date and action
            // are recorded.
            AddSeating(stationIds, examDate, SeatingActionEnum.Create);
        }

        public static void SeatingCancel(Guid[] stationIds, string examDate)
        {
            AddSeating(stationIds, examDate, SeatingActionEnum.Cancel);
        }

        /// <summary>
        /// Returns null and creates nothing when CanWriteLog is false. Otherwise fills the base log
        /// template and stores it under the Seating type, which is the type GetLogs filters on.
        /// </summary>
        private static UsrData AddSeating(Guid[] stationIds, string examDate, SeatingActionEnum action)
        {
            if (!CanWriteLog())
                return null;
            var card = CreateLogEntity<SeatingAction>();
            card.Action = action;
            card.ExamDate = examDate;
            card.StationIds = stationIds;
            return CreateLogRow(card, UsrDataType.Seating);
        }
    }
}
