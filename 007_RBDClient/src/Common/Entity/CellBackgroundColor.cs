using System.Drawing;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Pairs a grid column name with the background colour its cells should take.
    /// </summary>
    public class CellBackgroundColor
    {
        public Color BackColor { get; set; }

        /// <summary>
        /// Называние столбца, цвет ячейки которого меняется
        /// </summary>
        public string ColumnName { get; set; }
    }
}
