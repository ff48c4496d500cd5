/*
 * Holds one exam registry row and turns stored name parts and integer flags into display text.
 * Name parts can only be set from outside and are read back joined in FIO. IsExamSuccessfully and
 * IsRegistry surface as "ДА" or "НЕТ".
 */
using System;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity
{
    public class ExamRegistryEntity : IChooseExtension
    {
   
        public Guid Participant { get; set; }

        public Int32 SchoolCode { get; set; }

        public String pClass { get; set; }

        public String Surname { private get; set; }

        public String Name { private get; set; }

        public String SecondName { private get; set; }

        public String FIO
        {
            // Joins the three parts with single spaces; a null part formats as empty, so a missing
            // SecondName leaves a trailing space.
            get { return String.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }

        public String DocumentSeries { get; set; }

        public String DocumentNumber { get; set; }

        public Int32 IsExamSuccessfully { private get; set; }

        public String ExamSuccessfully
        {
            get
            {
                return  IsExamSuccessfully != 0 ? "ДА" : "НЕТ"  ;
            }
        }

        public Int32 ProcessCondition { get; set; }

        public Int32 Mark { get; set; }

        public Marks MarkType { get; set; }

        public Int32 IsRegistry { get; set; }

        public String Registry
        {
            get
            {
                return IsRegistry != 0 ? "ДА" : "НЕТ";
            }
            // Only the exact string "ДА" stores 1; anything else, null included, stores 0, so a
            // stored 5 reads as "ДА" and is written back as 1.
            set { IsRegistry = (value == "ДА" ? 1 : 0); }
        }

        public Boolean Choose { get; set; }

        /// <summary>
        /// One shared ExamRegistryEntityNull instance, marked INull, stands in for a missing row.
        /// </summary>
        public static readonly ExamRegistryEntityNull NullObject = new ExamRegistryEntityNull();
    }

    public class ExamRegistryEntityNull : ExamRegistryEntity, INull
    {
        public ExamRegistryEntityNull()
        {

        }
    }
}
