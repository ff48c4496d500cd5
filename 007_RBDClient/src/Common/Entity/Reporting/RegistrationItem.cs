/*
 * Report row for one person with school and region data, a full-name string, a document string,
 * and a subclass that adds personal details and a Gia value.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class RegistrationItem
    {
        public Guid GovernmentId { get; set; }
        public int GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public Guid AreaId { get; set; }
        public int AreaCode { get; set; }
        public string AreaName { get; set; }
        public Guid SchoolId { get; set; }
        public int SchoolCode { get; set; }
        public string ShortName { get; set; }
        public string SchoolName { get; set; }
        public int? IsOYPriority { get; set; }
        public Guid ParticipantId { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        /// <summary>
        /// The space after Surname is always added, even when Name is empty; SecondName and its
        /// leading space are added only when it is non-empty.
        /// </summary>
        public string FIO { get { return Surname + " " + Name + (!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty); } }
        public DateTime BirthDay { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentSeries { get; set; }
        public string Doc
        {
            // A null series becomes empty, and a non-null number gets a leading space; Trim drops
            // that space when there is no series. Series "4500" and number "123456" give "4500
            // 123456", while a null series gives "123456".
            get { return ((DocumentSeries ?? string.Empty) + (DocumentNumber != null ? " " + DocumentNumber : string.Empty)).Trim(); }
        }

        public string Schools { get; set; }
        public string Exams { get; set; }
    }
    /// <summary>
    /// Adds sex, class, citizenship, study name and a Gia value to the base row.
    /// </summary>
    public class NotParticipantItem : RegistrationItem
    {
        public int Sex { get; set; }
        public string pClass { get; set; }
        public string CitizenshipName { get; set; }
        public string StudyName { get; set; }
        public RBD.Common.Enums.Gia Gia { get; set; }
        /// <summary>
        /// Display text for Gia, taken from RBD.EnumExtensions.GetDescription.
        /// </summary>
        public string GiaName { get { return RBD.EnumExtensions.GetDescription(Gia); } }
    }
}
