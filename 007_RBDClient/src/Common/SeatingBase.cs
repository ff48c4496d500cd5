using System;
using RBD.Client.Domain.Base;

namespace RBD.Client.Common
{
    /// <summary>
    /// Базовый класс размещения участников ППЭ по аудиториям
    /// </summary>
    public abstract class SeatingBase : IEquatable<SeatingBase>
    {
        /// <summary>
        /// Станция
        /// </summary>
        public Guid Station { get; set; }

        /// <summary>
        /// Экзамен на станции
        /// </summary>
        public Guid StationExam { get; set; }

        /// <summary>
        /// Глобальный идентификатор экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Наименование предмета для короткого отображения информации в 
        /// интерфейсе (формируется с учетом предметной принадлежности)
        /// </summary>
        public string SubjectName { get; set; }

        #region Реализация IEquatable<SeatingBase>
        /// <summary>
        ///Монопрпеделение метода на сравнение пар (станция-предмет)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(SeatingBase obj)
        {
            // Identity is the station, exam and subject triple; StationExam and SubjectName do not
            // take part.
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj.Station, Station)
                   && obj.ExamGlobalId == ExamGlobalId
                   && obj.SubjectCode == SubjectCode;
        }
       
        /// <summary>
        /// Переопределение метода equals для корректной типизации
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact type check: instances of different runtime types never equal through this
            // overload, even with matching fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((SeatingBase)obj);
        }

        /// <summary>
        /// Переопределение метода сравнения объектов
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Combines the same three fields as Equals, so equal objects hash alike; multiplying
            // by 397 before each XOR keeps swapped values from cancelling out.
            int result = Station.GetHashCode();
            result = (result * 397) ^ ExamGlobalId;
            result = (result * 397) ^ SubjectCode;
            return result;
        }
        #endregion
    }
}
