/*
 * Holds one record as strings only, covering codes, document details, years, names and a deletion
 * marker, each behind a plain property over its own private field. No setter validates, trims or
 * converts, and no property depends on another, so values can be filled in any order and unset
 * ones read back as null. Because every value is text, callers that need numbers or flags must
 * convert them themselves.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class ExpertViewEntity : ChooseEntity

    {

        /// <summary>
        /// Unlike the bool IsDeleted of the sibling entities, this marker is a string, so it holds
        /// whatever text the caller supplies and is never read as true or false here.
        /// </summary>
        private string deleted;



        public string Deleted

        {

            get { return this.deleted; }

            set { this.deleted = value; }

        }



        /// <summary>
        /// Stored as text without parsing, so the format is whatever the caller used.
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



        private string expertCode;



        public string ExpertCode

        {

            get { return this.expertCode; }

            set { this.expertCode = value; }

        }



        /// <summary>
        /// Kept as one string; nothing here splits it into parts.
        /// </summary>
        private string fIO;



        public string FIO

        {

            get { return this.fIO; }

            set { this.fIO = value; }

        }



        private string documentType;



        public string DocumentType

        {

            get { return this.documentType; }

            set { this.documentType = value; }

        }



        /// <summary>
        /// Series and number are separate fields with no joint check, so either can be set without
        /// the other.
        /// </summary>
        private string documentSeries;



        public string DocumentSeries

        {

            get { return this.documentSeries; }

            set { this.documentSeries = value; }

        }



        private string documentNumber;



        public string DocumentNumber

        {

            get { return this.documentNumber; }

            set { this.documentNumber = value; }

        }



        private string sex;



        public string Sex

        {

            get { return this.sex; }

            set { this.sex = value; }

        }



        private string educationTypeName;



        public string EducationTypeName

        {

            get { return this.educationTypeName; }

            set { this.educationTypeName = value; }

        }



        private string educationKindName;



        public string EducationKindName

        {

            get { return this.educationKindName; }

            set { this.educationKindName = value; }

        }



        private string schoolName;



        public string SchoolName

        {

            get { return this.schoolName; }

            set { this.schoolName = value; }

        }



        private string governmentName;



        public string GovernmentName

        {

            get { return this.governmentName; }

            set { this.governmentName = value; }

        }



        private string thirdVerifyAcc;



        public string ThirdVerifyAcc

        {

            get { return this.thirdVerifyAcc; }

            set { this.thirdVerifyAcc = value; }

        }



        /// <summary>
        /// Years are strings, not numbers, so no range check or arithmetic happens here and
        /// non-digit text is stored as given.
        /// </summary>
        private string precedingYear;



        public string PrecedingYear

        {

            get { return this.precedingYear; }

            set { this.precedingYear = value; }

        }



        private string birthYear;



        public string BirthYear

        {

            get { return this.birthYear; }

            set { this.birthYear = value; }

        }



        private string notSchoolJob;



        public string NotSchoolJob

        {

            get { return this.notSchoolJob; }

            set { this.notSchoolJob = value; }

        }



        private string sourceTypeName;



        public string SourceTypeName

        {

            get { return this.sourceTypeName; }

            set { this.sourceTypeName = value; }

        }

        /// <summary>
        /// Like every other member here, a plain store with no link to SourceTypeName or any other
        /// field.
        /// </summary>
        private string expertCategoryName;

        public string ExpertCategoryName

        {

            get { return this.expertCategoryName; }

            set { this.expertCategoryName = value; }

        }



    }

}
