/*
 * Describes a duplicate found by full name and document. It adds the matching record's name parts,
 * series and number to the participant fields of DublicateBaseItem and composes them into
 * bold-labelled HTML text.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class FIODocDublicationItem : DublicateBaseItem
    {
        private string _DName;
        private string _DSurname;
        private string _DSecondName;
        private string _DDocumentSeries;
        private string _DDocumentNumber;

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

        public string DDocumentSeries
        {
            get { return _DDocumentSeries; }
            set { _DDocumentSeries = value; }
        }

        public string DDocumentNumber
        {
            get { return _DDocumentNumber; }
            set { _DDocumentNumber = value; }
        }

        public override string DublicateValue
        {
            get 
            {
                // Surname and Name are always written, each followed by " *****", even when null.
                // SecondName and its marker are dropped when empty. An empty series leaves a
                // single space before the number label, and the number ends with "*****" with no
                // space before it.
                return "<b>ФИО</b>: " + DSurname + " *****" + DName + " *****" + (string.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****") +
                        "<b>Серия документа</b>: " + (string.IsNullOrEmpty(DDocumentSeries) ? " " : DDocumentSeries + " *****") +
                        "<b>Номер документа</b>: " + DDocumentNumber + "*****";
            }
        }
    }
}
