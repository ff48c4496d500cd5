/*
 * Describes an SWorker duplicate found by full name and document. It composes the matching
 * record's name parts, series and number into bold-labelled text on top of
 * SWorkerDublicateBaseItem.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerFIODocDublicationItem : SWorkerDublicateBaseItem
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
                // Unlike FIODocDublicationItem, every name part here is optional: each one is left
                // out, together with its " *****" marker, when it is empty. An empty series still
                // writes one space before the number label. The number is always followed by
                // "*****", even when it is null.
                return "<b>ФИО</b>: " +
                        (string.IsNullOrEmpty(DSurname) ? "" : DSurname + " *****") +
                        (string.IsNullOrEmpty(DName) ? "" : DName + " *****") +
                        (string.IsNullOrEmpty(DSecondName) ? "" : DSecondName + " *****") +
                        "<b>Серия документа</b>: " + (string.IsNullOrEmpty(DDocumentSeries) ? " " : DDocumentSeries + " *****") +
                        "<b>Номер документа</b>: " + DDocumentNumber + "*****";
            }
        }
    }
}
