/*
 * Identifies a grid cell by column name plus the row's StationID, so cells can be compared and
 * used as hash keys. RowHandle is carried along but plays no part in equality or hashing.
 */
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    public class PPEAppointmentGridCell : System.IEquatable<PPEAppointmentGridCell>
    {
        public string ColumnName;
        public PPEAppointmentEntity Row;
        public int RowHandle;

        public PPEAppointmentGridCell(string columnName, PPEAppointmentEntity row, int rowHandle)
        {
            ColumnName = columnName;
            Row = row;
            RowHandle = rowHandle;
        }
        public override bool Equals(object obj)
        {
            return Equals(obj as PPEAppointmentGridCell);
        }

        /// <summary>
        /// Exact, case-sensitive comparison with the column name literal as written.
        /// </summary>
        public bool IsAppointmentCell { get { return ColumnName == "ParticipantAppiontment"; } }

        /// <summary>
        /// Any two cells whose rows share a StationID count as one row, whatever their columns or
        /// RowHandle.
        /// </summary>
        public bool InOneRow(PPEAppointmentGridCell cell)
        {
            return cell != null && Row.StationID == cell.Row.StationID;
        }

        public bool Equals(PPEAppointmentGridCell other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two null column names count as equal through the static object.Equals.
            return Equals(other.ColumnName, ColumnName) && other.Row.StationID.Equals(Row.StationID);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before XOR spreads the column hash; unchecked lets the
                // product wrap instead of throwing.
                return ((ColumnName != null ? ColumnName.GetHashCode() : 0) * 397) ^ (Row != null ? Row.StationID.GetHashCode() : 0);
            }
        }
    }
}
