/*
 * Holds names, a deletion flag and two text dates for one record, each behind a plain property
 * over its own private field. Setters store values unchanged, in any order, and unset strings read
 * back as null.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class SEEntity : ChooseEntity

    {

        private string stationName;



        public string StationName

        {

            get { return this.stationName; }

            set { this.stationName = value; }

        }



        private string examName;



        public string ExamName

        {

            get { return this.examName; }

            set { this.examName = value; }

        }



        private bool isDeleted;



        public bool IsDeleted

        {

            get { return this.isDeleted; }

            set { this.isDeleted = value; }

        }



        /// <summary>
        /// Both dates are plain strings that are never parsed, so any format is kept and neither is
        /// checked against the other.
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

    }

}
