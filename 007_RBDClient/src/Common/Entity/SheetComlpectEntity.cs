/*
 * Describes one sheet of a complect bound to an exam, with text built for display of the exam and
 * the sheet type.
 */
using System;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    public class SheetComlpectEntity : IExamBinding
    {
        public SheetComplectType SheetType { get; set; }

        public Guid SheetID { get; set; }

        public Guid ComplectID { get; set; }

        public int SubjectCode { get; set; }

        public String SubjectName { get; set; }

        public String ExamDate { get; set; }

        public String ExamColumnValue
        {
            get
            {
                // For subject code 2 named Math this gives "2 - Math (", then ExamDate as
                // formatted by ToDateString, then ")".
                return String.Format("{0} - {1} ({2})", SubjectCode, SubjectName, ExamDate.ToDateString());
            }
        }

        public String SheetTypeString
        {
            get
            {
                return SheetType.GetDescription();
            }
        }

        public String Barcode { get; set; }

        public int VariantCode { get; set; }

        public override string ToString()
        {
            // Short form: the type's short description and the barcode, joined by a colon.
            return String.Format("{0}: {1}", SheetType.GetDescriptionShort(), Barcode);
        }

        public TestTypeCode TestTypeCode { get; set; }
    }
}
