using System;

namespace RBD.Client.Common.Entity.Reporting {
    /// <summary>
    /// Грид 1. Количество рабочих мест организаторов и помощников на экзамене.
    /// </summary>
    public class StationsReportPlacesItem {
        /// <summary>
        /// Ппункт приема экзамена.
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Код экзамена.
        /// </summary>
        public Int32 ExamGlobalId { get; set; }
        /// <summary>
        /// Код предмета.
        /// </summary>
        public Int32 SubjectCode { get; set; }
        /// <summary>
        /// Наименовние предмета.
        /// </summary>
        public string SubjectName { get; set; }
        /// <summary>
        /// Признак резервного дня.
        /// </summary>
        public bool IsPreparation { get; set; }
        /// <summary>
        /// Количество рабочих мест.
        /// </summary>
        public Int32 PlacesCount { get; set; }
        /// <summary>
        /// Количество рабочих мест организаторов и помощников в аудитории с записью.
        /// </summary>
        public Int64 WorkerPlacesCountInVoice { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест.
        /// </summary>
        public Int64 VoicePlaces { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест с учетом распределяемой доли.
        /// </summary>
        public Int64 VoicePlacesShare { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест с учетом лимита распределяемых рук.
        /// </summary>
        public Int64 VoicePlacesLimit { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест в пределах распределяемой доли.
        /// </summary>
        public Int64 AppointShareVoicePlacesCount { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест в пределах лимита распределяемых рук.
        /// </summary>
        public Int64 AppointLimitVoicePlacesCount { get; set; }
        /// <summary>
        /// Количество распределяемых руками мест в использовании.
        /// </summary>
        public Int64 VoicePlacesShareInUse { get; set; }
        /// <summary>
        /// Количество распределяемых вручную рабочих мест на обучении.
        /// </summary>
        public Int64 TrainingPlaces { get; set; }
        /// <summary>
        /// Количество рабочих мест участников экзамена.
        /// </summary>
        public Int64 Places { get; set; }
        /// <summary>
        /// Лимитный потенциал обычных рабочих мест участников экзамена 
        /// (за вычетом назначенных участников, не претендующих на рабочее место).
        /// </summary>
        public Int64 LimitPlaces { get; set; }
        /// <summary>
        /// Лимитный потенциал распределяемых о записи участников экзамена 
        /// (за вычетом назначенных участников, не претендующих на рабочее место).
        /// </summary>
        public Int64 LimitVoicePlaces { get; set; }
        /// <summary>
        /// Количество аудиторий.
        /// </summary>
        public Int64 Auditoriums { get; set; }
        /// <summary>
        /// Лимитный потенциал аудиторий.
        /// </summary>
        public Int64 LimitAuditoriums { get; set; }
        /// <summary>
        /// Лимитный потенциал распределяемых вручную аудиторий.
        /// </summary>
        public Int64 LimitVoiceAuditoriums { get; set; }
        /// <summary>
        /// Лимитный потенциал распределяемых вручную аудиторий в резервные дни.
        /// </summary>
        public Int64 LimitVoiceAndPreparationAuditoriums { get; set; }
        /// <summary>
        /// Количество распределяемых вручную аудиторий (обычные дни + резервные дни).
        /// </summary>
        public Int64 VoiceAuditoriums { get; set; }
        /// <summary>
        /// Количество распределяемых вручную аудиторий с признаками обучения
        /// (обычные дни + резервные дни).
        /// </summary>
        public Int64 TrainingAuditoriums { get; set; }
    }
}
