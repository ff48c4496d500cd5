/*
 * Describes an SWorker duplicate found by code and full name. It composes the base SWorkerCode and
 * the matching record's name parts into bold-labelled text.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerFIOCodeDublicationItem : SWorkerDublicateBaseItem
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
                // A code of 42 gives "42 *****" after its label, and a null code gives nothing.
                // Each empty name part is dropped along with its marker, so when all are empty the
                // text ends at the name label.
                return "<b>Код</b>: " + (SWorkerCode.HasValue ? SWorkerCode.ToString() + " *****" : "") +
                        "<b>ФИО</b>: " +
                        (string.IsNullOrEmpty(DSurname) ? "" : DSurname + " *****") +
                        (string.IsNullOrEmpty(DName) ? "" : DName + " *****") +
                        (string.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****");
            }
        }
    }
}
