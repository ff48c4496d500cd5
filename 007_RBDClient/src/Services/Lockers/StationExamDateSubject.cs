/*
 * Serves as a value key made of station, subject, date and seat state. Equality and hashing use
 * only those four fields.
 */
using System;

namespace RBD.Client.Services.Lockers
{
    /// <summary>
    /// Класс, определяющий ключ дата-предмет-ППЭ
    /// </summary>
    public class StationExamDateSubject: IEquatable<StationExamDateSubject>
    {
        public int HasSeat { set; get; }
        public Guid? StationId { set; get; }
        public int SubjectCode { set; get; }
        public string ExamDate { set; get; }
        public int LockOnStation { set; get; }
        public int TestTypeCode { set; get; }

        public bool Equals(StationExamDateSubject obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;

            // LockOnStation and TestTypeCode are ignored, so keys that differ only there are
            // equal. ExamDate is compared as an ordinal, case-sensitive string.
            return Equals(obj.StationId, StationId)
                && obj.SubjectCode == SubjectCode
                && Equals(obj.ExamDate, ExamDate)
                && HasSeat == obj.HasSeat;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Because of the exact type check, an instance of a derived type never equals a base
            // instance.
            if (obj.GetType() != typeof(StationExamDateSubject)) return false;

            return Equals((StationExamDateSubject)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses the same four fields as Equals, and a null StationId contributes
                // 0. Since the properties are settable, they must not change while the object is a
                // key in a hash set or dictionary.
                int result = StationId.HasValue ? StationId.GetHashCode() : 0;
                result = (result * 397) ^ SubjectCode;
                result = (result * 397) ^ HasSeat;
                result = (result * 397) ^ (ExamDate != null ? ExamDate.GetHashCode() : 0);
                return result;
            }
        }
    }
}
