using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Domain.Stations;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Client.Services.SeatingServices.Queries;

namespace RBD.Client.Services.SeatingServices.DBExecutors
{
    /// <summary>
    /// Пункты проведения экзамена
    /// </summary>
    internal static class StationsExecutor
    {
        /// <summary>
        /// Сформировать список пунктов с их аудиториями и назначениями аудиторий на экзамены
        /// </summary>
        /// <param name="parameters">параметры рассадки</param>
        /// <returns>список пунктов</returns>
        public static List<StationEntitySeating> GetStationEntity(ParametersSeating parameters)
        {
            var rows = new AuditoryToSeatQuery(parameters.Stations, parameters.ExamGlobalIds, parameters.UseNotAppointedAuditory).Execute();

            return rows.GroupBy(x => x.StationId).Select(stationRows =>
            {
                var station = new StationEntitySeating
                {
                    StationId = stationRows.Key,
                    WorkerGekAppointedCount = stationRows.Max(x => x.IsWorkerGekAppointed),
                    IsWorkerManagerAppointed = stationRows.Max(x => x.IsWorkerManagerAppointed) > 0
                };

                station.Auditory = stationRows.GroupBy(x => x.AuditoryId).Select(auditoryRows =>
                {
                    var first = auditoryRows.First();
                    // аудитория, назначенная на один из экзаменов, занята; иначе свободна
                    var appointed = auditoryRows.Any(x => x.tmp_AuditoryAppointed > 0);
                    var auditory = new AuditoryEntitySeating
                    {
                        StationId = station.StationId,
                        AuditoryId = auditoryRows.Key,
                        AuditoryCode = first.AuditoryCode,
                        LimitPotencial = first.LimitPotencial,
                        Volume = first.Volume,
                        IsLab = first.IsLabInt == 1,
                        ExamFormatCode = auditoryRows.Max(x => x.ExamFormatCode),
                        AlreadySeat = auditoryRows.Sum(x => x.tmp_AlreadySeat),
                        AuditoryAppointStatus = appointed ? AppointStatus.Appointed : AppointStatus.Free
                    };

                    foreach (var row in auditoryRows.GroupBy(x => x.tmp_ExamGlobalId))
                    {
                        // свободные места: назначенные на экзамен минус занятые; свободная аудитория
                        // отдаёт все места, аудитория другого экзамена - ни одного
                        var placeCount = row.Select(x => x.PlaceCount).FirstOrDefault(x => x.HasValue);
                        auditory.AuditoryAppoint.Add(new AuditoryAppointSeating(auditory)
                        {
                            ExamGlobalId = row.Key,
                            PlaceUses = placeCount ?? (appointed ? 0 : first.Volume)
                        });
                    }

                    return auditory;
                }).ToList();

                return station;
            }).ToList();
        }

        /// <summary>
        /// Загружает исправные места аудиторий пунктов, не занятые участниками в день этих экзаменов
        /// </summary>
        /// <param name="stationIds">идентификаторы пунктов</param>
        /// <param name="examIds">идентификаторы экзаменов</param>
        /// <returns>места по идентификатору аудитории</returns>
        public static Dictionary<Guid, List<PlacesEntitySeating>> LoadPlaces(Guid[] stationIds, int[] examIds)
        {
            return new PlacesToSeatQuery(stationIds, examIds).Execute()
                .GroupBy(x => x.AuditoryId)
                .ToDictionary(x => x.Key, x => x.ToList());
        }
    }
}
