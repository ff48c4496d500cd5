using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches.Collectors;

namespace RBD.Client.Domain.Stations.AuditoriumBunches
{
    /// <summary>
    /// Предоставляет информацию об аудиториях и их объединениях.
    /// </summary>
    public abstract class AuditoriumBunchBase
    {
        /// <summary>
        /// Id объединения аудиторий.
        /// </summary>
        public System.Guid Id { get; set; }

        /// <summary>
        /// Название объединения аудиторий.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// Описание объединения аудиторий.
        /// </summary>
        public string GroupDescription { get; set; }

        /// <summary>
        /// Лимитирующий потенциал объединения аудиторий
        /// </summary>
        public LimitPotencial LimitPotencial { get; set; }

        /// <summary>
        /// Приоритет очередности объединения
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Kept as text and not parsed anywhere here.
        /// </summary>
        public string ExamDate { get; set; }

        public abstract StationEntity Station { get; }

        /// <summary>
        /// Имеет тип объединения аудиторий
        /// </summary>
        public abstract AuditoriumBunchType BunchType { get; }

        /// <summary>
        /// Получить объём объединения аудиторий
        /// </summary>
        public int Volume
        {
            // Recomputed on every read by the concrete bunch type.
            get
            {
                return GetVolume();
            }
        }

        /// <summary>
        /// Получить объём объединения аудиторий
        /// </summary>
        protected abstract int GetVolume();

        /// <summary>
        /// Public field. IsEmpty and ReservedExamIds read it directly, so it must not be null. Both
        /// constructors of AuditoriumBunchSingleton initialise it.
        /// </summary>
        public List<AuditoriumBunchAppoint> Appointments;

        /// <summary>
        /// True when there are no appointments, including when every appointment has zero places.
        /// </summary>
        public bool IsEmpty { get { return !Appointments.Any(); } }

        /// <summary>
        /// Returns the written exam ids of the appointments, not the oral ones, and makes a new
        /// array on each read.
        /// </summary>
        public int[] ReservedExamIds
        {
            get
            {
                return Appointments.Select(x => x.WrittenExamGlobalId).ToArray();
            }
        }

        /// <summary>
        /// Получить объём назначений для устного.
        /// </summary>
        public abstract int VoicePlaceCount { get; }

        /// <summary>
        /// Выполняет действие.
        /// </summary>
        /// <param name="action">Действие</param>
        public abstract void Execute(IAuditoriumBunchAction action);

        /// <summary>
        /// Выполняет действие собирающее информацию.
        /// </summary>
        /// <typeparam name="T">Тип информации</typeparam>
        /// <param name="action">Действие</param>
        /// <returns>Собранная информация</returns>
        public abstract T Collect<T>(IAuditoriumBunchCollector<T> action);
    }
}
