using System;
using System.Drawing;

namespace RBD.Client.Forms.Dialogs.Export.ExportControls
{
    /// <summary>
    /// Процент выполнения записи экспорта (строки сетки) для передачи в поток интерфейса
    /// </summary>
    public class ExportEvent : EventArgs
    {
        public ExportEvent(int row, int process)
        {
            Row = row;
            Process = process;
        }

        /// <summary>
        /// Номер строки
        /// </summary>
        public int Row { get; private set; }

        /// <summary>
        /// Процент выполнения
        /// </summary>
        public int Process { get; private set; }
    }

    /// <summary>
    /// Цвет записи экспорта (строки сетки) для передачи в поток интерфейса
    /// </summary>
    public class ExportColorEvent : EventArgs
    {
        public ExportColorEvent(int row, Color color)
        {
            Row = row;
            Color = color;
        }

        /// <summary>
        /// Номер строки
        /// </summary>
        public int Row { get; private set; }

        /// <summary>
        /// Цвет строки
        /// </summary>
        public Color Color { get; private set; }
    }
}
