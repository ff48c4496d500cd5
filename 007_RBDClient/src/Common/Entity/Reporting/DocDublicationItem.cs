/*
 * Describes a duplicate found by document. The participant fields come from DublicateBaseItem, and
 * the matching record's document type, series and number are joined into bold-labelled HTML
 * display text.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class DocDublicationItem : DublicateBaseItem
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

        /// <summary>
        /// Only the getter is overridden, so assigning DublicateValue still reaches the base
        /// setter, while reads always rebuild the text here.
        /// </summary>
        public override string DublicateValue
        {
            get
            {
                return "<b>Тип документа</b>: " + DocumentTypeName +
                       " *****<b>Серия документа</b>: " + (string.IsNullOrEmpty(DDocumentSeries) ? " " : DDocumentSeries + " *****") +
                       "<b>Номер документа</b>: " + DDocumentNumber + "*****";
            }
        }
    }
}
