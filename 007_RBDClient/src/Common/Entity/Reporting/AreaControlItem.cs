/*
 * Two plain data holders for reporting. One pairs an area's code and name with its errors, kept as
 * a single string. The other holds a participant's code, three name parts and a document series
 * and number. Both store strings through get/set properties. The participant adds two read-only
 * properties that join stored parts with single spaces for display.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class AreaControlItem
    {
        private string m_areaCode;
        private string m_areaName;
        private string m_areaErrors;

        public string AreaCode
        {
            get { return m_areaCode; }
            set { m_areaCode = value; }
        }

        public string AreaName
        {
            get { return m_areaName; }
            set { m_areaName = value; }
        }
        
        public string AreaErrors
        {
            get { return m_areaErrors; }
            set { m_areaErrors = value; }
        }
    }

    public class SPLinkItem
    {
        private string m_participantCode;
        private string m_surname;
        private string m_name;
        private string m_secondName;
        private string m_documentSeries;
        private string m_documentNumber;

        public string ParticipantCode
        {
            get { return m_participantCode; }
            set { m_participantCode = value; }
        }

        public string Surname
        {
            get { return m_surname; }
            set { m_surname = value; }
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string SecondName
        {
            get { return m_secondName; }
            set { m_secondName = value; }
        }

        /// <summary>
        /// Built on each read from Surname, Name and SecondName. string.Format turns a null part
        /// into empty text, so with SecondName null, "A" and "B" give "A B " with a trailing space.
        /// </summary>
        public string FIO
        {
            get
            {
                return string.Format("{0} {1} {2}", Surname, Name, SecondName);
            }
        }

        public string DocumentSeries
        {
            get { return m_documentSeries; }
            set { m_documentSeries = value; }
        }

        public string DocumentNumber
        {
            get { return m_documentNumber; }
            set { m_documentNumber = value; }
        }

        /// <summary>
        /// Joins series and number, e.g. "12" and "345" give "12 345". A null series leaves a
        /// leading space, as in " 345".
        /// </summary>
        public string ParticipantDoc
        {
            get
            {
                return string.Format("{0} {1}", DocumentSeries, DocumentNumber);
            }
        }
    }
}
