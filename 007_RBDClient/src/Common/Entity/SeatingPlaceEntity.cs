/*
 * Models one auditorium seat and turns its row and column into a label: a number, a colon and a
 * Cyrillic letter sequence. The direction decides which coordinate becomes the number, and
 * AuditoryLetter turns a 1-based index into letters. Val and the overloads add the marks for bad
 * and verbal seats.
 */
using RBD.Common.Enums;
using System;
using System.Linq;
using System.Text;

namespace RBD.Client.Common.Entity
{
    public class SeatingPlaceEntity
    {
        #region Fields

        /// <summary>
        /// 29 letters: index 1 maps to the first letter, 29 to the last, and 30 to the first letter
        /// written twice.
        /// </summary>
        private const string _alpha = "АБВГДЕЖЗИКЛМНОПРСТУФХЦЧШЩЫЭЮЯ";

        #endregion

        #region Properties

        public Guid PlacesID { get; set; }
        public Guid AuditoriumID { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }
        public bool IsBad { get; set; }
        public int Seated { get; set; }
        /// <summary>
        /// 0 not selected 
        /// 1 current
        /// 2 mine
        /// </summary>
        public int Me { get; set; }

        public AuditoriumDirection OrganizerOrder { get; set; }

        public string Val
        {
            get
            {
                // A bad seat shows a lowercase "x" in place of its label.
                if (IsBad)
                    return "x";
                return GetPlaceString(OrganizerOrder, Row, Col);
            }
        }

        #endregion

        #region Methods

        public static string GetPlaceString(AuditoriumDirection direction, int row, int col)
        {
            // Example: DovTrans with row 3 and col 2 gives "3:В"; any other direction gives "2:Б".
            if (direction == AuditoriumDirection.DovTrans)
                return string.Format("{0}:{1}", row, AuditoryLetter(col));
            else
                return string.Format("{0}:{1}", col, AuditoryLetter(row));
        }

        public static string GetPlaceString(int row, int col)
        {
            // This overload always takes the non-DovTrans branch, so the column becomes the number
            // and the row becomes the letter.
            return GetPlaceString(AuditoriumDirection.OrgTrans, row, col);
        }

        public static string AuditoryLetter(int src)
        {
            // Zero means no letter, so the label ends in a bare colon.
            if (src == 0)
                return string.Empty;

            int src2 = src - 1;
            int divRes;
            StringBuilder res = new StringBuilder();
            // The loop runs at most twice: after the first pass src2 is a remainder below 29, so
            // the second pass breaks.
            while (true)
            {
                int firstDiv = (int)(src2 / _alpha.Length);
                if (firstDiv > 0)
                {
                    res.Append(_alpha[firstDiv - 1]);
                }
                else
                {
                    res.Append(_alpha[src2]);
                    break;
                }

                Math.DivRem(src2, _alpha.Length, out divRes);
                src2 = divRes;
            }
            return res.ToString();
        }

        public static string GetPlaceString(AuditoryPlacesEntity c, AuditoriumDirection order, bool markVerbal)
        {
            var res = Client.Common.Entity.SeatingPlaceEntity.GetPlaceString(c.Row, c.Col);
            // A bad seat becomes an uppercase "X". The "-У" suffix is added only when markVerbal
            // is set and the seat is verbal.
            if (c.IsBad)
                res = "X";
            else
                res = res + ((markVerbal && c.PlaceType == PlaceType.Verbal) ? "-У" : string.Empty);
            return res;
        }

        #endregion
    }
}
