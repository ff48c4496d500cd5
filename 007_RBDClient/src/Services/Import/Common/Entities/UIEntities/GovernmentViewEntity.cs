/*
 * Holds one record as strings only: name, code, two addresses, a type, contact lists and the
 * details of two named people, plus a deletion marker. Each property reads and writes its own
 * private field with no validation, so unset values read back as null and order of assignment does
 * not matter.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class GovernmentViewEntity : ChooseEntity

    {

        /// <summary>
        /// A string rather than a bool, so the text supplied is kept as is and never interpreted
        /// here.
        /// </summary>
        private string deleted;



        public string Deleted

        {

            get { return this.deleted; }

            set { this.deleted = value; }

        }



        private string governmentName;



        public string GovernmentName

        {

            get { return this.governmentName; }

            set { this.governmentName = value; }

        }



        private string governmentCode;



        public string GovernmentCode

        {

            get { return this.governmentCode; }

            set { this.governmentCode = value; }

        }



        /// <summary>
        /// The two addresses are independent fields; setting one does not fill in or check the
        /// other.
        /// </summary>
        private string lawAddress;



        public string LawAddress

        {

            get { return this.lawAddress; }

            set { this.lawAddress = value; }

        }



        private string address;



        public string Address

        {

            get { return this.address; }

            set { this.address = value; }

        }



        /// <summary>
        /// Held as text; no set of allowed values is enforced.
        /// </summary>
        private string gType;



        public string GType

        {

            get { return this.gType; }

            set { this.gType = value; }

        }



        /// <summary>
        /// Each contact field is a single string even where the name is plural; nothing here splits
        /// or validates the entries, so any separator is whatever the caller used.
        /// </summary>
        private string mails;



        public string Mails

        {

            get { return this.mails; }

            set { this.mails = value; }

        }



        private string www;



        public string WWW

        {

            get { return this.www; }

            set { this.www = value; }

        }



        private string faxes;



        public string Faxes

        {

            get { return this.faxes; }

            set { this.faxes = value; }

        }



        private string phones;



        public string Phones

        {

            get { return this.phones; }

            set { this.phones = value; }

        }



        /// <summary>
        /// The specialist fields and the charge fields below are stored separately and never
        /// cross-checked.
        /// </summary>
        private string specialistMails;



        public string SpecialistMails

        {

            get { return this.specialistMails; }

            set { this.specialistMails = value; }

        }



        private string specialistPhones;



        public string SpecialistPhones

        {

            get { return this.specialistPhones; }

            set { this.specialistPhones = value; }

        }



        private string specialistFIO;



        public string SpecialistFIO

        {

            get { return this.specialistFIO; }

            set { this.specialistFIO = value; }

        }



        private string chargePosition;



        public string ChargePosition

        {

            get { return this.chargePosition; }

            set { this.chargePosition = value; }

        }



        private string chargeFIO;



        public string ChargeFIO

        {

            get { return this.chargeFIO; }

            set { this.chargeFIO = value; }

        }



        private string sourceTypeName;



        public string SourceTypeName

        {

            get { return this.sourceTypeName; }

            set { this.sourceTypeName = value; }

        }

    }

}
