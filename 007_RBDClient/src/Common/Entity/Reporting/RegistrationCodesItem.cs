/*
 * Report row that pairs a registration code with its government unit, area, school and room, and
 * builds a short name with initials.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class RegistrationCodesItem
    {
        public Guid GovernmentId { get; set; }
        public string GovernmentCode { get; set; }
        public string GovernmentName { get; set; }
        public Guid AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
        public Guid SchoolId { get; set; }
        public string SchoolCode { get; set; }
        public string SchoolName { get; set; }
        public string RoomName { get; set; }

        private string _registrationCode;
        public string RegistrationCode
        {
            // Only the raw value is stored; ToAuthCodeFormat is applied on every read, so callers
            // never see the unformatted code.
            get { return _registrationCode.ToAuthCodeFormat(); }
            set { _registrationCode = value; }
        }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string SecondName { get; set; }
        public string FullName
        {
            get
            {
                // Each non-empty given name adds a space, its first letter and a period, so
                // Surname "Smith", Name "John" and an empty SecondName give "Smith J.". A null
                // Surname with a Name gives " J.".
                var fullName = Surname;
                if (!string.IsNullOrEmpty(Name))
                {
                    fullName += string.Format(" {0}.", Name.Substring(0, 1));
                }
                if (!string.IsNullOrEmpty(SecondName))
                {
                    fullName += string.Format(" {0}.", SecondName.Substring(0, 1));
                }
                return fullName;
            }
        }
    }
}
