/*
 * Holds one record as a flat set of values: a name, a deletion flag, two dates kept as text, and
 * twenty general string slots reached through fld1 to fld20. Every property reads and writes its
 * own private field with no checks, conversions or change events, so the next read returns exactly
 * what a caller set. Nothing depends on call order, and fields start at their type defaults: null
 * for strings, false for the flag.
 */
namespace RBD.Client.Services.Import.Common.Entities.UIEntities

{
    /// <summary>
    /// Adds only storage on top of ChooseEntity; nothing from the base class is overridden here.
    /// </summary>
    public class CommonEntity : ChooseEntity

    {

        /// <summary>
        /// Null until set; an empty or whitespace string is stored as given, because the setter
        /// neither trims nor tests it.
        /// </summary>
        private string name;



        public string Name

        {

            get { return this.name; }

            set { this.name = value; }

        }



        /// <summary>
        /// Starts as false and changes only when a caller sets it; no code here derives it from
        /// other fields.
        /// </summary>
        private bool isDeleted;



        public bool IsDeleted

        {

            get { return this.isDeleted; }

            set { this.isDeleted = value; }

        }



        /// <summary>
        /// Dates are kept as text and never parsed here, so any format is accepted, and comparing
        /// two of them compares characters rather than points in time.
        /// </summary>
        private string createDate;



        public string CreateDate

        {

            get { return this.createDate; }

            set { this.createDate = value; }

        }



        /// <summary>
        /// Not checked against createDate, so an update date that reads earlier than the create
        /// date is stored without complaint.
        /// </summary>
        private string updateDate;



        public string UpdateDate

        {

            get { return this.updateDate; }

            set { this.updateDate = value; }

        }



        /// <summary>
        /// The slots field1 to field20 share one pattern: each fldN property reads and writes only
        /// fieldN, so setting fld3, for example, leaves fld2 and fld4 untouched.
        /// </summary>
        private string field1;



        public string fld1

        {

            get { return this.field1; }

            set { this.field1 = value; }

        }



        private string field2;



        public string fld2

        {

            get { return this.field2; }

            set { this.field2 = value; }

        }



        private string field3;



        public string fld3

        {

            get { return this.field3; }

            set { this.field3 = value; }

        }



        private string field4;



        public string fld4

        {

            get { return this.field4; }

            set { this.field4 = value; }

        }



        private string field5;



        public string fld5

        {

            get { return this.field5; }

            set { this.field5 = value; }

        }



        private string field6;



        public string fld6

        {

            get { return this.field6; }

            set { this.field6 = value; }

        }



        private string field7;



        public string fld7

        {

            get { return this.field7; }

            set { this.field7 = value; }

        }



        private string field8;



        public string fld8

        {

            get { return this.field8; }

            set { this.field8 = value; }

        }



        private string field9;



        public string fld9

        {

            get { return this.field9; }

            set { this.field9 = value; }

        }



        private string field10;



        public string fld10

        {

            get { return this.field10; }

            set { this.field10 = value; }

        }



        private string field11;



        public string fld11

        {

            get { return this.field11; }

            set { this.field11 = value; }

        }



        private string field12;



        public string fld12

        {

            get { return this.field12; }

            set { this.field12 = value; }

        }



        private string field13;



        public string fld13

        {

            get { return this.field13; }

            set { this.field13 = value; }

        }



        private string field14;



        public string fld14

        {

            get { return this.field14; }

            set { this.field14 = value; }

        }



        private string field15;



        public string fld15

        {

            get { return this.field15; }

            set { this.field15 = value; }

        }



        private string field16;



        public string fld16

        {

            get { return this.field16; }

            set { this.field16 = value; }

        }



        private string field17;



        public string fld17

        {

            get { return this.field17; }

            set { this.field17 = value; }

        }



        private string field18;



        public string fld18

        {

            get { return this.field18; }

            set { this.field18 = value; }

        }



        private string field19;



        public string fld19

        {

            get { return this.field19; }

            set { this.field19 = value; }

        }



        private string field20;



        /// <summary>
        /// fld20 is the last slot; a twenty-first value has no property to hold it.
        /// </summary>
        public string fld20

        {

            get { return this.field20; }

            set { this.field20 = value; }

        }

    }

}
