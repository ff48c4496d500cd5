/*
 * Holds one record of names, a row and column, a deletion flag and two text dates, each behind a
 * plain property over its own private field. Setters store values as given, strings start as null,
 * numbers as 0 and the flag as false, and no property depends on another.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class PEPSEntity : ChooseEntity

    {

        private string participantName;



        public string ParticipantName

        {

            get { return this.participantName; }

            set { this.participantName = value; }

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



        private string auditoriumName;



        public string AuditoriumName

        {

            get { return this.auditoriumName; }

            set { this.auditoriumName = value; }

        }



        /// <summary>
        /// Row and Col are ints starting at 0; no bounds are checked, so negative or very large
        /// values are stored too.
        /// </summary>
        private int row;



        public int Row

        {

            get { return this.row; }

            set { this.row = value; }

        }



        private int col;



        public int Col

        {

            get { return this.col; }

            set { this.col = value; }

        }



        private bool isDeleted;



        public bool IsDeleted

        {

            get { return this.isDeleted; }

            set { this.isDeleted = value; }

        }



        /// <summary>
        /// Dates are text and never parsed, so any format is accepted.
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



        /// <summary>
        /// Like the names above, a free string with no fixed set of values enforced.
        /// </summary>
        private string sourceTypeName;



        public string SourceTypeName

        {

            get { return this.sourceTypeName; }

            set { this.sourceTypeName = value; }

        }

    }

}
