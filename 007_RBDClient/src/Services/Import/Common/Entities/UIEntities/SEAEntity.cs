/*
 * Holds one record of names, a deletion flag, two text dates and a place count, each behind a
 * plain property over its own private field. Nothing is validated or converted, strings start as
 * null, the count at 0 and the flag at false.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class SEAEntity : ChooseEntity

    {

        private string auditoriumName;



        public string AuditoriumName

        {

            get { return this.auditoriumName; }

            set { this.auditoriumName = value; }

        }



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
        /// Dates are stored as text and never parsed, so comparing them compares characters, not
        /// times.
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
        /// A free string; no list of allowed formats is enforced.
        /// </summary>
        private string examFormatName;



        public string ExamFormatName

        {

            get { return this.examFormatName; }

            set { this.examFormatName = value; }

        }



        /// <summary>
        /// An int that starts at 0; no check keeps it non-negative or ties it to any other field.
        /// </summary>
        private int placesCount;



        public int PlacesCount

        {

            get { return this.placesCount; }

            set { this.placesCount = value; }

        }

    }

}
