/*
 * Builds the display text for a duplicate-report entry that matches a person by participant code
 * and full name; ParticipantCode comes from the DublicateBaseItem base type.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class FIOCodeDublicationItem : DublicateBaseItem
    {
        private string _dName;

        public string DName { get { return _dName; } set { _dName = value; } }

        private string _dSurname;

        public string DSurname { get { return _dSurname; } set { _dSurname = value; } }

        private string _dSecondName;

        public string DSecondName { get { return _dSecondName; } set { _dSecondName = value; } }

        /// <summary>
        /// When ParticipantCode is null or empty, the code value drops out but its label stays. So
        /// code "", surname "A" and name "B" give "&lt;b&gt;Код&lt;/b&gt;: &lt;b&gt;ФИО&lt;/b&gt;:
        /// A *****B *****".
        /// </summary>
        public override string DublicateValue
        {
            get { return "<b>Код</b>: " + (String.IsNullOrEmpty(ParticipantCode) ? "" : ParticipantCode + " *****") + "<b>ФИО</b>: " + DSurname + " *****" + DName + " *****" + (String.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****"); }
        }
    }
}
