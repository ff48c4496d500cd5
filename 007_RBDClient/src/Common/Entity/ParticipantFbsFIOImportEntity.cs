using System;
using LINQtoCSV;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Импортируемая сущность участника ФБС страницы Несовпадение участников
    /// </summary>
    public class ParticipantFbsFIOImportEntity : IEquatable<ParticipantFbsFIOImportEntity>
    {
        /// <summary>
        /// ParticipantGlobalId
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        [CsvColumn(FieldIndex = 3)]
        public string Surname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        [CsvColumn(FieldIndex = 4)]
        public string Name { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        [CsvColumn(FieldIndex = 5)]
        public string SecondName { get; set; }

        /// <summary>
        /// Серия
        /// </summary>
        [CsvColumn(FieldIndex = 6)]
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер
        /// </summary>
        [CsvColumn(FieldIndex = 7)]
        public string DocumentNumber { get; set; }

        /// <summary> 
        /// Метод для определения равенства сведений об участнике
        /// </summary> 
        /// <param name="other"> 
        /// Вторая сущность участника
        /// </param> 
        /// <returns> 
        /// Признак равенства 
        /// </returns> 
        public bool Equals(ParticipantFbsFIOImportEntity other)
        {
            // Two records are equal when all five name and document fields match ignoring case; Id
            // takes no part in equality.
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Case is folded by the current culture, so the result can differ between machines
            // with different regional settings. Two null fields compare equal.
            return string.Equals(Surname, other.Surname, StringComparison.CurrentCultureIgnoreCase)
                && string.Equals(Name, other.Name, StringComparison.CurrentCultureIgnoreCase)
                && string.Equals(SecondName, other.SecondName, StringComparison.CurrentCultureIgnoreCase)
                && string.Equals(DocumentSeries, other.DocumentSeries, StringComparison.CurrentCultureIgnoreCase)
                && string.Equals(DocumentNumber, other.DocumentNumber, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance;
        /// otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Both objects must have the same runtime type, so an instance of a derived class is
            // never equal to an instance of another type.
            if (obj.GetType() != GetType()) return false;
            return Equals((ParticipantFbsFIOImportEntity)obj);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(ParticipantFbsFIOImportEntity left, ParticipantFbsFIOImportEntity right)
        {
            // Calls the static object.Equals, which handles null on either side and then uses the
            // override above.
            return Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(ParticipantFbsFIOImportEntity left, ParticipantFbsFIOImportEntity right)
        {
            return !Equals(left, right);
        }

        /// <summary> 
        /// Serves as a hash function for a particular type. 
        /// </summary> 
        /// <returns> 
        /// A hash code for the current <see cref="T:System.Object" />. 
        /// </returns> 
        public override int GetHashCode()
        {
            // Overflow from the multiplications must wrap rather than throw.
            unchecked
            {
                // Each field is lowercased before hashing so that values differing only in case,
                // which Equals treats as equal, get the same hash. Lowercasing uses the current
                // culture like the comparison; a null field contributes 0.
                int result = (397 ^ (Surname != null ? Surname.ToLower().GetHashCode() : 0));
                // Each step multiplies the previous result by the odd number 397 before mixing in
                // the next field, so field order matters: swapping surname and name gives a
                // different hash.
                result = (result * 397) ^ (Name != null ? Name.ToLower().GetHashCode() : 0);
                result = (result * 397) ^ (SecondName != null ? SecondName.ToLower().GetHashCode() : 0);
                result = (result * 397) ^ (DocumentSeries != null ? DocumentSeries.ToLower().GetHashCode() : 0);
                result = (result * 397) ^ (DocumentNumber != null ? DocumentNumber.ToLower().GetHashCode() : 0);
                return result;
            }
        }
    }
}
