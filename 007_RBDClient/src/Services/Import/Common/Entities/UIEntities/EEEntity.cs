/*
 * Holds names for one row as text plus a deletion flag, each behind a plain property over its own
 * private field with no checks; strings start as null and the flag as false, and setters can run
 * in any order.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    public class EEEntity : ChooseEntity

    {

        private string expertName;



        public string ExpertName

        {

            get { return this.expertName; }

            set { this.expertName = value; }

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



        private string sourceTypeName;



        public string SourceTypeName

        {

            get { return this.sourceTypeName; }

            set { this.sourceTypeName = value; }

        }

    }

}
