/*
 * Holds one record of names, two codes, a deletion flag and two text dates, each behind a plain
 * property over its own private field. No setter validates or converts, no property depends on
 * another, and unset strings read back as null while the flag starts as false.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class SWOEEntity : ChooseEntity

    {

        /// <summary>
        /// Names are free text; nothing here checks them against the station or exam fields below.
        /// </summary>
        private string stationWorkerName;



        public string StationWorkerName

        {

            get { return this.stationWorkerName; }

            set { this.stationWorkerName = value; }

        }



        private string stationName;



        public string StationName

        {

            get { return this.stationName; }

            set { this.stationName = value; }

        }



        private string workerPositionName;



        public string WorkerPositionName

        {

            get { return this.workerPositionName; }

            set { this.workerPositionName = value; }

        }



        private string organizationRoleName;



        public string OrganizationRoleName

        {

            get { return this.organizationRoleName; }

            set { this.organizationRoleName = value; }

        }



        private string examName;



        public string ExamName

        {

            get { return this.examName; }

            set { this.examName = value; }

        }



        private string auditoriumName;



        public string AuditoriumName

        {

            get { return this.auditoriumName; }

            set { this.auditoriumName = value; }

        }



        /// <summary>
        /// Starts as false and changes only through its setter.
        /// </summary>
        private bool isDeleted;



        public bool IsDeleted

        {

            get { return this.isDeleted; }

            set { this.isDeleted = value; }

        }



        /// <summary>
        /// Stored as text without parsing, so any date format is accepted.
        /// </summary>
        private string createDate;



        public string CreateDate

        {

            get { return this.createDate; }

            set { this.createDate = value; }

        }



        private string updateDate;



        public string UpdateDate

        {

            get { return this.updateDate; }

            set { this.updateDate = value; }

        }



        private string sourceTypeName;



        public string SourceTypeName

        {

            get { return this.sourceTypeName; }

            set { this.sourceTypeName = value; }

        }



        /// <summary>
        /// Both codes are strings, so leading zeros or letters are kept exactly; they are stored
        /// independently and neither is required.
        /// </summary>
        private string workerGovernmentCode;



        public string WorkerGovernmentCode

        {

            get { return this.workerGovernmentCode; }

            set { this.workerGovernmentCode = value; }

        }



        private string workerSchoolCode;



        public string WorkerSchoolCode

        {

            get { return this.workerSchoolCode; }

            set { this.workerSchoolCode = value; }

        }

    }

}
