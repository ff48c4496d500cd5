/*
 * Models how school participants are placed on exam stations: each
 * ParticipantAppointmentMatrixEntity row holds how many participants of a school and class exist
 * and how many are placed, while StationAppointmentMatrixEntity tracks a station's capacity and
 * how much of it is taken. The extension methods walk a sequence of rows in order, giving each row
 * as many seats as the station still has free and adding them to its Appointed count until the
 * station is full. GetEtalon builds fresh unplaced rows for one school, and _Set with HasChange
 * lets callers detect whether a row changed after a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAppointmentMatrixEntity : IEquatable<ParticipantAppointmentMatrixEntity>, ICloneable
    {
        /// <summary>
        /// Hash of all fields captured by _Set; it is 0 until _Set runs, and Clone copies it along
        /// with the other fields.
        /// </summary>
        int initHash;
        /// <summary>
        /// Ид учебного заведения
        /// </summary>
        public Guid SchoolID { get; set; }
        /// <summary>
        /// Код учебного заведения
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Короткое название учабного заведения
        /// </summary>
        public string SchoolName { get; set; }
        /// <summary>
        /// Класс (пустая строка - все классы)
        /// </summary>
        public string Class { get; set; }
        /// <summary>
        /// Кол-во участников
        /// </summary>
        public int ParticipantCount { get; set; }
        /// <summary>
        /// Кол-во участников, которое удалось распределить на пункт
        /// </summary>
        public int ParticipantsCountOnExams { get; set; }
        /// <summary>
        /// Возможность автоматического распределения участников
        /// </summary>
        public int ParticipantLock { get; set; }
        /// <summary>
        /// Пункт проведения экзаменов, в котором распределены участники
        /// </summary>
        public Guid StationId { get; set; }

        #region metods

        /// <summary>
        /// Records the current hash as the baseline for HasChange, which then reports true once a
        /// field edit changes the hash.
        /// </summary>
        public void _Set()
        {
            initHash = GetHashCode();
        }

        public bool HasChange
        {
            get { return initHash != GetHashCode(); }
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != typeof(ParticipantAppointmentMatrixEntity)) return false;
            return Equals((ParticipantAppointmentMatrixEntity)obj);
        }

        public bool Equals(ParticipantAppointmentMatrixEntity other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Every field takes part, including the placed count and StationId, so rows for the
            // same school and class placed on different stations are not equal.
            return other.SchoolID.Equals(SchoolID) && other.SchoolCode == SchoolCode && Equals(other.SchoolName, SchoolName) && Equals(other.Class, Class) && other.ParticipantCount == ParticipantCount && other.ParticipantsCountOnExams == ParticipantsCountOnExams && other.ParticipantLock == ParticipantLock && other.StationId.Equals(StationId);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = SchoolID.GetHashCode();
                result = (result * 397) ^ SchoolCode;
                result = (result * 397) ^ (SchoolName != null ? SchoolName.GetHashCode() : 0);
                result = (result * 397) ^ (Class != null ? Class.GetHashCode() : 0);
                result = (result * 397) ^ ParticipantCount;
                result = (result * 397) ^ ParticipantsCountOnExams;
                result = (result * 397) ^ ParticipantLock;
                result = (result * 397) ^ StationId.GetHashCode();
                return result;
            }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// A memberwise copy, so the clone carries the original's initHash baseline until _Set is
        /// called on it.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// A station's capacity and how many seats are taken; FreeSpace is derived, so raising
    /// Appointed is enough to shrink it, and it goes negative if Appointed exceeds Volume.
    /// </summary>
    public class StationAppointmentMatrixEntity
    {
        /// <summary>
        /// Ид пункта проведения экзаменов
        /// </summary>
        public Guid StationID { get; set; }
        /// <summary>
        /// Код пункта проведения экзаменов (порядковый номер - 1, 2 ... )
        /// </summary>
        public int StationCode { get; set; }
        /// <summary>
        /// Имя (номер) пункта проведения экзаменов
        /// </summary>
        public string StationName { get; set; }
        /// <summary>
        /// Объем помещения, вместимость
        /// </summary>
        public int Volume { get; set; }
        /// <summary>
        /// Кол-во распределенных на ПТ участников
        /// </summary>
        public int Appointed { get; set; }
        /// <summary>
        /// Кол-во свободных мест
        /// </summary>
        public int FreeSpace { get { return this.Volume - this.Appointed; } }
    }

    /// <summary>
    /// Функции для работы с матрицей
    /// </summary>
    public static class ParticipantAppointmentMatrixEntityExtension
    {
        /// <summary>
        /// Fills the rows in place, in enumeration order: with Volume 30 and Appointed 25
        /// (FreeSpace 5), a row of 8 participants gets 5, Appointed becomes 30, and the loop stops
        /// before the next row. Rows after the stop keep whatever ParticipantsCountOnExams they
        /// already had.
        /// </summary>
        public static void Appoint(this IEnumerable<ParticipantAppointmentMatrixEntity> entity, StationAppointmentMatrixEntity stationEntity)
        {
            foreach (ParticipantAppointmentMatrixEntity Citem in entity)
            {
                // Stops once no space is left, including a station already over capacity (negative
                // FreeSpace).
                if (stationEntity.FreeSpace <= 0)
                    return;
                //распределяем не больше, чем есть свободных мест
                Citem.ParticipantsCountOnExams = Math.Min(Citem.ParticipantCount, stationEntity.FreeSpace);
                // Adding here shrinks FreeSpace for the next row, which keeps the total placed
                // within Volume.
                stationEntity.Appointed += Citem.ParticipantsCountOnExams;
            }
        }

        /// <summary>
        /// Clears only the placed counts; StationId and every station's Appointed count are left as
        /// they were.
        /// </summary>
        public static void DeleteAppoint(this IEnumerable<ParticipantAppointmentMatrixEntity> entity)
        {
            foreach (ParticipantAppointmentMatrixEntity Citem in entity)
            {
                Citem.ParticipantsCountOnExams = 0;
            }
        }

        /// <summary>
        /// Works like Appoint but leaves the input rows untouched, returning placed copies bound to
        /// StationId; rows reached after the station is full are not copied, so the list can be
        /// shorter than the input.
        /// </summary>
        public static List<ParticipantAppointmentMatrixEntity> CreateAndAppoint(this IEnumerable<ParticipantAppointmentMatrixEntity> entity, Guid StationId, StationAppointmentMatrixEntity stationEntity)
        {
            var newList = new List<ParticipantAppointmentMatrixEntity>();
            foreach (ParticipantAppointmentMatrixEntity Citem in entity)
            {
                if (stationEntity.FreeSpace <= 0)
                    return newList;
                // Создаем копию
                var ParticipantAppointmentMatrixEntity = (ParticipantAppointmentMatrixEntity)Citem.Clone();
                ParticipantAppointmentMatrixEntity.StationId = StationId; // Записываем ссылку на пункт проведения
                // The baseline is taken after StationId is set but before the count is assigned,
                // so HasChange on the copy turns true when the assigned count differs from the
                // cloned one.
                ParticipantAppointmentMatrixEntity._Set();
                //распределяем не больше, чем есть свободных мест
                ParticipantAppointmentMatrixEntity.ParticipantsCountOnExams = Math.Min(ParticipantAppointmentMatrixEntity.ParticipantCount, stationEntity.FreeSpace);
                stationEntity.Appointed += ParticipantAppointmentMatrixEntity.ParticipantsCountOnExams;
                // Добавляем копию
                newList.Add(ParticipantAppointmentMatrixEntity);
            }
            return newList;
        }

        /// <summary>
        /// Returns unplaced copies of one school's rows: StationId stays empty and
        /// ParticipantsCountOnExams is 0, so Distinct merges rows that differed only in station or
        /// placed count, such as one class row recorded for two stations.
        /// </summary>
        public static List<ParticipantAppointmentMatrixEntity> GetEtalon(this IEnumerable<ParticipantAppointmentMatrixEntity> entity, Guid SchoolId)
        {
            IEnumerable<ParticipantAppointmentMatrixEntity> newEntity = entity
                .Where(x => x.SchoolID == SchoolId)
                .Select(x => new ParticipantAppointmentMatrixEntity
                {
                    SchoolID = x.SchoolID,
                    SchoolCode = x.SchoolCode,
                    SchoolName = x.SchoolName,
                    Class = x.Class,
                    ParticipantCount = x.ParticipantCount,
                    ParticipantsCountOnExams = 0,
                    ParticipantLock = x.ParticipantLock
                }).Distinct();
            return newEntity.ToList();
        }

        /// <summary>
        /// Same as the other overload but also filters by Class using string equality, so a null
        /// classroom matches only rows whose Class is null.
        /// </summary>
        public static List<ParticipantAppointmentMatrixEntity> GetEtalon(this IEnumerable<ParticipantAppointmentMatrixEntity> entity, Guid SchoolId, string classroom)
        {
            IEnumerable<ParticipantAppointmentMatrixEntity> newEntity = entity
                .Where(x => x.SchoolID == SchoolId && x.Class == classroom)
                .Select(x => new ParticipantAppointmentMatrixEntity
                {
                    SchoolID = x.SchoolID,
                    SchoolCode = x.SchoolCode,
                    SchoolName = x.SchoolName,
                    Class = x.Class,
                    ParticipantCount = x.ParticipantCount,
                    ParticipantsCountOnExams = 0,
                    ParticipantLock = x.ParticipantLock
                }).Distinct();
            return newEntity.ToList();
        }
    }
}
