/*
 * Draws one workplace as a narrow bordered strip, coloured by the place type, with the queue
 * number as its text. The constructor subscribes to the entity's OnChange and then calls
 * RefreshData once, so the strip is up to date from the start. RefreshData sets the colour and
 * text and invalidates, and OnPaint then draws the border and the number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments.Entities;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    /// <summary>
    /// Рабочее место устной аудитории: полоска шириной 16 точек цвета языка экзамена
    /// (свободное место прозрачно) с номером очереди; следит за изменениями места.
    /// </summary>
    public class VoicePlaceControl : Control
    {
        private readonly VoicePlaceControlEntity _place;

        public VoicePlaceControl(VoicePlaceControlEntity place)
        {
            _place = place;
            // SupportsTransparentBackColor lets BackColor take a transparent colour without an
            // exception, and ResizeRedraw repaints the border after every resize.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Width = 16;
            _place.OnChange += (s, e) => RefreshData();
            RefreshData();
        }

        /// <summary>
        /// Цвет и подсказка — по текущему состоянию места
        /// </summary>
        public void RefreshData()
        {
            // A change may be raised on another thread, so the call is posted to the UI thread and
            // this one returns.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshData));
                return;
            }
            BackColor = _place.VoicePlaceType.GetColor();
            // A queue of 0 or less gives empty text, and OnPaint then draws no number.
            Text = _place.Queue > 0 ? _place.Queue.ToString() : string.Empty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(Color.Gray))
            {
                // Width - 1 and Height - 1 keep the right and bottom edges of the one-pixel border
                // inside the client area.
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            if (!string.IsNullOrEmpty(Text))
            {
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom | TextFormatFlags.NoPadding);
            }
        }
    }
}
