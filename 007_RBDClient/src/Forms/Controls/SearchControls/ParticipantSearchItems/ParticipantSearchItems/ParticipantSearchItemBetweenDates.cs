/*
 * Two date pickers with check boxes give an optional start day and end day. Each property returns
 * the picked date, or null when its box is unchecked, and setting null unchecks the box.
 */
using System;
using System.Windows.Forms;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems
{
    /// <summary>
    /// Период (с — по) для условия поиска по регистрациям, разблокированным в этот период.
    /// Неотмеченная дата — без ограничения с этой стороны.
    /// </summary>
    public class ParticipantSearchItemBetweenDates : UserControl
    {
        private readonly DateTimePicker _start = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Width = 120 };
        private readonly DateTimePicker _end = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true, Width = 120 };

        public ParticipantSearchItemBetweenDates()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.LeftToRight };
            panel.Controls.AddRange(new Control[]
            {
                new Label { Text = "с", AutoSize = true }, _start,
                new Label { Text = "по", AutoSize = true }, _end
            });
            Controls.Add(panel);
            Height = 30;
            // Both boxes start unchecked, so a new control sets no limit on either side.
            _start.Checked = _end.Checked = false;
        }

        public DateTime? StartDate
        {
            // .Date drops the time of day: a picker value of 15:30 on some day returns midnight of
            // that day.
            get { return _start.Checked ? _start.Value.Date : (DateTime?)null; }
            set
            {
                _start.Checked = value.HasValue;
                // The value is only written when a date is given; a date outside the picker's
                // MinDate..MaxDate range makes DateTimePicker throw.
                if (value.HasValue) _start.Value = value.Value;
            }
        }

        public DateTime? EndDate
        {
            get { return _end.Checked ? _end.Value.Date : (DateTime?)null; }
            set
            {
                _end.Checked = value.HasValue;
                if (value.HasValue) _end.Value = value.Value;
            }
        }
    }
}
