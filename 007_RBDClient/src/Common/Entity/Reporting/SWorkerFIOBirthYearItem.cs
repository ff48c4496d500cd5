/*
 * Describes an SWorker duplicate found by full name and birth year. It composes the matching
 * record's name parts and the base BirthYear into bold-labelled text.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerFIOBirthYearItem : SWorkerDublicateBaseItem
    {
        private string _DName;
        private string _DSurname;
        private string _DSecondName;

        public string DName
        {
            get { return _DName; }
            set { _DName = value; }
        }

        public string DSurname
        {
            get { return _DSurname; }
            set { _DSurname = value; }
        }

        public string DSecondName
        {
            get { return _DSecondName; }
            set { _DSecondName = value; }
        }

        public override string DublicateValue
        {
            get
            {
                // Each name part is omitted, together with its " *****" marker, when it is empty.
                // A BirthYear of 1980 ends the text with "1980*****", while a null BirthYear
                // leaves the label with nothing after it.
                return "<b>ФИО</b>: " +
                        (string.IsNullOrEmpty(DSurname) ? "" : DSurname + " *****") +
                        (string.IsNullOrEmpty(DName) ? "" : DName + " *****") +
                        (string.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****") +
                        "<b>Год рождения</b>: " + (BirthYear.HasValue?BirthYear.ToString() + "*****":"");
            }
        }
    }
}
