/*
 * Builds the display text for a duplicate-report entry that matches a person by full name and
 * birth date; BirthDay comes from the DublicateBaseItem base type.
 */
using System;
using RBD.Common.Extensions;

namespace RBD.Client.Common.Entity.Reporting
{
    public class FIOBirthDateItem: DublicateBaseItem
    {
        private string _dName;

        public string DName { get { return _dName; } set { _dName = value; } }

        private string _dSurname;

        public string DSurname { get { return _dSurname; } set { _dSurname = value; } }

        private string _dSecondName;

        public string DSecondName { get { return _dSecondName; } set { _dSecondName = value; } }

        /// <summary>
        /// Emits the bold label, then surname and name, and the second name only when it is
        /// non-empty, each followed by " *****". It ends with the dated part, so surname "A", name
        /// "B" and no second name give "&lt;b&gt;ФИО&lt;/b&gt;: A *****B *****&lt;b&gt;Дата
        /// Рождения&lt;/b&gt;: " plus the ToShortDate text and "*****".
        /// </summary>
        public override string DublicateValue
        {
            get { return "<b>ФИО</b>: " + DSurname + " *****" + DName + " *****" + (String.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****") + "<b>Дата Рождения</b>: " + BirthDay.ToShortDate() + "*****"; }
        }
    }
}
