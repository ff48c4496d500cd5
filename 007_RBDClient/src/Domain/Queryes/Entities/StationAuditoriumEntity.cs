/*
 * Holds one auditorium of an exam station together with the exams it is appointed to and, once
 * loaded, its seating places. SetAppointments stores both a working list and a snapshot. Appoint
 * adds to the working list, and Clear rolls it back to the snapshot and empties the seated
 * workers. The query properties derive flags, exam IDs, subject codes and training capacity from
 * the working list. Place lookups need LoadPlaces first and throw otherwise, and equality and
 * hashing use only AuditoriumId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Components;
using RBD.Client.Domain.Queryes.Entities;
using RBD.Client.Forms.Controls.Planning.MVP.TrainingAuditoriumAppointments;
using RBD.Client.Services.SeatingServices.Entity;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Queryes.Entities
{
    /// <summary>
    ///     Аудитория с её назначениями
    /// </summary>
    public class StationAuditoriumEntity : IEquatable<StationAuditoriumEntity>
    {
        /// <summary>
        /// Snapshot taken by SetAppointments and restored by Clear; it stays null until
        /// SetAppointments runs, so Clear needs SetAppointments called first.
        /// </summary>
        private List<AuditoriumAppointmentEntity> _initAppointments;
        /// <summary>
        /// Null until LoadPlaces runs; IsPlacesLoaded reports this, and GetAllPlaces and the
        /// lookups built on it throw while it is null.
        /// </summary>
        private List<PlaceEntity> _places;

        public StationAuditoriumEntity(StationEntity station)
        {
            // Starts with empty lists so the appointment queries return false, zero or empty
            // before SetAppointments is ever called.
            Appointments = new List<AuditoriumAppointmentEntity>();
            Specializations = new List<int>();
            Station = station;
        }


        /// <summary>
        ///     Пункт проведения экзамена
        /// </summary>
        public StationEntity Station { get; private set; }

        /// <summary>
        ///     ID аудитории
        /// </summary>
        public Guid AuditoriumId { get; set; }

        /// <summary>
        ///     Код аудитории
        /// </summary>
        public string AuditoriumCode { get; set; }

        /// <summary>
        ///     Имя аудитории
        /// </summary>
        public string AuditoriumName { get; set; }

        /// <summary>
        ///     Число посадочных мест в аудитории
        /// </summary>
        public int PlaceCount { get; set; }

        /// <summary>
        ///     Форма экзамена, проходящего в аудитории
        /// </summary>
        public ExamForm ExamForm { get; set; }

        /// <summary>
        ///     Порядок распорядителей при назначениях в аудиторию
        /// </summary>
        public AuditoriumDirection OrganizerOrder { get; set; }

        ///<summary>
        /// Количество рядов в аудитории
        ///</summary>
        public int RowsCount { get; set; }

        ///<summary>
        /// Количество колонок в аудитории
        ///</summary>
        public int ColsCount { get; set; }

        ///<summary>
        /// Сколько мест в аудитории занимает голосовые места
        ///</summary>
        public int PlaceCountVoice { get; set; }

        ///<summary>
        /// Наличие видеозаписи
        ///</summary>
        public bool VideoControl { get; set; }

        ///<summary>
        /// Ограниченные возможности
        ///</summary>
        public LimitPotencial LimitPotencial { get; set; }

        ///<summary>
        /// Может ли аудитория проводить голосовой экзамен
        ///</summary>
        public bool CanVoice
        {
            get { return ExamForm.ContainsFlag(ExamForm.Voice); }
        }

        public int VoiceVolume
        {
            // Voice capacity comes from PlaceCountVoice passed through the preparation volume
            // policy, not from PlaceCount.
            get { return PreparationAuditoryVolumePolicy.GetAuditoriumVoiceVolume(PlaceCountVoice); }
        }

        /// <summary>
        ///     Назначения, вида экзамен-аудитория
        /// </summary>
        public List<AuditoriumAppointmentEntity> Appointments { get; private set; }

        /// <summary>
        ///     Специализации назначений
        /// </summary>
        public List<int> Specializations { get; private set; }

        /// <summary>
        ///     Сетка аудитории
        /// </summary>
        public List<WorkerEntitySeating> WorkersInAuditorium { get; set; }

       

        public void SetAppointments(IEnumerable<AuditoriumAppointmentEntity> appointments)
        {
            // Two separate lists are built so that Appoint changes only Appointments and leaves
            // the snapshot intact for Clear.
            Appointments = new List<AuditoriumAppointmentEntity>(appointments);
            _initAppointments = new List<AuditoriumAppointmentEntity>(appointments);
        }

        /// <summary>
        ///     Вернуть изначальные аудитории
        /// </summary>
        public void Clear()
        {
            // Copies the snapshot instead of sharing it, so Appoint calls after this cannot alter
            // what the next Clear restores.
            Appointments = new List<AuditoriumAppointmentEntity>(_initAppointments);
            if (WorkersInAuditorium != null) WorkersInAuditorium.Clear();
        }

        /// <summary>
        /// Adds to the working list only; LimitPotencial keeps its default, and no check is made
        /// for an existing appointment to the same exam.
        /// </summary>
        public void Appoint(DatExams exam, bool isPreparation, int placeCount)
        {
            var point = new AuditoriumAppointmentEntity
                            {
                                ExamGlobalId = exam.ExamGlobalID,
                                PlacesCount = placeCount,
                                IsPreparation = isPreparation,
                                SubjectCode = exam.SubjectCode.SubjectCode
                            };

            Appointments.Add(point);
        }

        public bool IsAppointmentAny
        {
            get { return Appointments.Any(); }
        }

        public bool IsAppointmentOnVoiceExam
        {
            // True when any appointment is for conducting an exam (IsPreparation false),
            // regardless of ExamForm.
            get { return Appointments.Any(x => !x.IsPreparation); }
        }

        public bool AppointedOnExam(int[] examGlobaIds)
        {
            // True when at least one appointed exam ID is in examGlobaIds; an empty array or no
            // appointments gives false.
            return Appointments.Select(x => x.ExamGlobalId).Intersect(examGlobaIds).Any();
        }

        /// <summary>
        /// Аудиторию назначили для подготовки к экзамену
        /// </summary>
        public bool IsAppointmentForTraining
        {
            get { return Appointments.Any(x => x.IsPreparation); }
        }

        /// <summary>
        /// Вместительность аудитории для подготовки к экзамену
        /// </summary>
        public int AppointmentForTrainingVolume
        {
            get
            {
                // Only the first preparation appointment counts; a null PlacesCount falls back to
                // the whole PlaceCount. Example: PlaceCount 30 with PlacesCount null gives 30,
                // with PlacesCount 12 gives 12, and no preparation appointment gives 0.
                return IsAppointmentForTraining
                    ? Appointments.First(x => x.IsPreparation).PlacesCount ?? PlaceCount
                    : 0;
            }
        }

        /// <summary>
        ///     Кол-во сотрудников, посаженных на рассадку
        /// </summary>
        public int WorkersInAuditoriumCount
        {
            // The seated workers list may never have been assigned, and a null list counts as
            // zero.
            get { return WorkersInAuditorium == null ? 0 : WorkersInAuditorium.Count; }
        }

        public IEnumerable<int> AppointmentExamGlobalIds
        {
            get { return Appointments.Select(x => x.ExamGlobalId); }
        }

        public void LoadPlaces(IEnumerable<PlaceEntity> places)
        {
            // Copies the input so later changes to the caller's collection do not affect the
            // places; calling it again replaces the whole set.
            _places = new List<PlaceEntity>(places);
        }

        public IEnumerable<VoicePlaceEntity> GetVoicePlaces()
        {
            // Voice places are the loaded places whose runtime type is VoicePlaceEntity.
            return GetAllPlaces().OfType<VoicePlaceEntity>();
        }

        public ICollection<PlaceEntity> GetAllPlaces()
        {
            if (_places == null)
                throw new ApplicationException("Места аудитории не были загружены");

            // Returned as a read-only wrapper so callers cannot add or remove places.
            return _places.AsReadOnly();
        }
        public bool IsPlacesLoaded
        {
            get { return _places != null; }
        }


        public IEnumerable<PlaceEntity> GetPlacesByColor(PlaceColor color)
        {
            return GetAllPlaces().Where(x => x.Color == color);
        }


        #region Equity

        public IEnumerable<int> SubjectCodes
        {
            get { return Appointments.Select(x => x.SubjectCode); }
        }

        /// <summary>
        /// The exact type check means an instance of a derived type never equals a
        /// StationAuditoriumEntity here.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(StationAuditoriumEntity)) return false;
            return Equals((StationAuditoriumEntity)obj);
        }

        public bool Equals(StationAuditoriumEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Entities with the same AuditoriumId are equal even when their appointments, places
            // or station differ, which matches GetHashCode.
            return other.AuditoriumId == AuditoriumId;
        }

        public override int GetHashCode()
        {
            return AuditoriumId.GetHashCode();
        }

        #endregion
    }
}
