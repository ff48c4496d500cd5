/*
 * Describes a duplicate found by document for an SWorkerDublicateBaseItem record. It builds the
 * same bold-labelled text as DocDublicationItem from the matching document's type, series and
 * number.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SWorkerDocDublicationItem : SWorkerDublicateBaseItem
    {
        private string _DocumentTypeName;
        private string _DDocumentSeries;
        private string _DDocumentNumber;

        public string DocumentTypeName
        {
            get { return _DocumentTypeName; }
            set { _DocumentTypeName = value; }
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
                // An empty or null series leaves one space before the number label, and a null
                // type or number concatenates as empty. Only the getter is overridden, so the base
                // setter still applies.
                return "<b>Тип документа</b>: " + DocumentTypeName +
                       " *****<b>Серия документа</b>: " + (string.IsNullOrEmpty(DDocumentSeries) ? " " : DDocumentSeries + " *****") +
                       "<b>Номер документа</b>: " + DDocumentNumber + "*****";
            }
        }
    }
}
