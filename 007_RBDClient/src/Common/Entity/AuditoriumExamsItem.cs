/*
 * Describes one exam's allocation in a station's auditoriums: the station-exam link id, the exam
 * id, the participant, place and auditorium counts, and a selection flag. Each constructor takes a
 * hash snapshot of the current state into InitHash. HasChange compares that snapshot with the
 * current hash, which lets callers tell whether the item was edited since creation. Equality and
 * the hash use the same six fields.
 */
using System;

using Castle.ActiveRecord;

using RBD.Client.Domain;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class AuditoriumExamsItem : IAuditoriumAppointedItem, IChooseExtension, IEquatable<AuditoriumExamsItem>
    {
        #region Конструктор

        /// <summary>
        /// The snapshot is taken with all fields at their defaults, so any later assignment that
        /// changes the hash marks the item as changed.
        /// </summary>
        public AuditoriumExamsItem()
        {
            InitHash = GetHashCode();
        }

        /// <summary>
        /// Choose is set to true before the snapshot, so these values count as the unchanged state.
        /// </summary>
        public AuditoriumExamsItem(int AppliedAuditoriumsPlacesCount, int ExamGlobalID, System.Guid StationsExamsID)
        {
            this.AppliedAuditoriumsPlacesCount = AppliedAuditoriumsPlacesCount;
            this.ExamGlobalID = ExamGlobalID;
            this.StationsExamsID = StationsExamsID;
            this.Choose = true;
            InitHash = GetHashCode();
        }

        #endregion

        #region AuditoriumExamsItem Implementation
        public bool Choose { get; set; }
        public System.Guid StationsExamsID { get; set; }
        public int ExamGlobalID { get; set; }
        public int AppliedParticipantsCount { get; set; }
        public int AppliedParticipantsTotalCount { get; set; }
        public int AppliedAuditoriumsPlacesCount { get; set; }
        public int AppliedAuditoriumsCount { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode
        {
            // Looks the exam up on every read, with no caching.
            get { return DatExams.Find(ExamGlobalID).SubjectCode.SubjectCode; }
        }

        /// <summary>
        /// Код - предмета
        /// </summary>
        public string SubjectCodeName
        {
            get
            {
                var exam = DatExams.Find(ExamGlobalID);

                // Shows "code-name" and appends "(count)" only when AppliedParticipantsCount is
                // positive.
                return string.Format("{0}-{1}{2}", exam.SubjectCode.SubjectCode, exam.SubjectCode.SubjectName,
                                     AppliedParticipantsCount > 0 ? "(" + AppliedParticipantsCount + ")" : "");
            }
        }

        #endregion

        #region Реализация интерфейса IEquatable

        //операторы == и != не переопределены т.к. подразумевают разные ссылки
        //операторы < и > так-же не переопределены т.к. не имеет особого смысла
        //для сравнения объектов (в отличии, например от строк).
        //Это же касается операторов >= и <= с большей долей вероятности

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires the exact type, so objects of derived types never compare equal.
            if (obj.GetType() != typeof(AuditoriumExamsItem))
            {
                return false;
            }

            return Equals((AuditoriumExamsItem)obj);
        }

        public bool Equals(AuditoriumExamsItem other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // AppliedParticipantsTotalCount, AppliedParticipantsLimitCount and the Used*Volume
            // properties are not compared, so changing them does not affect equality or HasChange.
            return other.Choose == this.Choose &&
                   other.StationsExamsID == this.StationsExamsID &&
                   other.ExamGlobalID == this.ExamGlobalID &&
                   other.AppliedParticipantsCount == this.AppliedParticipantsCount &&
                   other.AppliedAuditoriumsPlacesCount == this.AppliedAuditoriumsPlacesCount &&
                   other.AppliedAuditoriumsCount == this.AppliedAuditoriumsCount;
        }

        /// <summary>
        /// Hash of the state at construction. Nothing in this class assigns it again after the
        /// constructors.
        /// </summary>
        private int InitHash { get; set; }

        //происходит при любом неоднократном изменении AuditoriumExamsItem, но перед управляемыми действиями,
        //изменяющими состояние AuditoriumExamsItems, после анализа состояния HasChange выполняется 
        //ResetInitHash() и цикл изменений AuditoriumExamsItem начинается сначала
        public bool HasChange
        {
            // Compares the stored snapshot with the hash of the current field values.
            get { return !(InitHash == GetHashCode()); }
        }

        public override int GetHashCode()
        {
            // Mixes the same fields that Equals compares, multiplying by 397 and XORing each one
            // in turn. The hash changes whenever these fields change, so keep the item out of
            // hash-based collections while it is being edited.
            var result = StationsExamsID.GetHashCode();
            result = (result * 397) ^ ExamGlobalID;
            result = (result * 397) ^ AppliedParticipantsCount;
            result = (result * 397) ^ AppliedAuditoriumsPlacesCount;
            result = (result * 397) ^ AppliedAuditoriumsCount;
            result = (result * 397) ^ Choose.GetHashCode();
            return result;
        }

        #endregion

        #region Начальные значения переменных

        public int UsedExecuteVerbalVolume { get; set; }

        public int UsedPrepareVerbalVolume { get; set; }

        public int UsedWrittenVolume { get; set; }

        public int AppliedParticipantsLimitCount { get; set; }

        #endregion
    }
}
