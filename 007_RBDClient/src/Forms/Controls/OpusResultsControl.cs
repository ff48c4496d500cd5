/*
 * Shows seven read-only tri-state boxes in one row, captioned Т1, Т2 and К1 to К5. AddResult lays
 * each caption and box out in a 42-pixel column. The write-only properties map a bool? onto a
 * box's check state, and Clear resets every box to indeterminate.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Результаты итогового сочинения (изложения): требования 1–2 и критерии 1–5, каждое —
    /// зачёт (отмечено), незачёт (не отмечено) или нет значения (неопределённое состояние).
    /// Только для чтения.
    /// </summary>
    public class OpusResultsControl : XtraUserControl, IOpusResultsView
    {
        /// <summary>
        /// All seven boxes are created once in the constructor and only their state changes
        /// afterwards.
        /// </summary>
        private readonly CheckBox reqOne;
        private readonly CheckBox reqTwo;
        private readonly CheckBox one;
        private readonly CheckBox two;
        private readonly CheckBox three;
        private readonly CheckBox four;
        private readonly CheckBox five;

        public OpusResultsControl()
        {
            reqOne = AddResult("Т1", 0);
            reqTwo = AddResult("Т2", 1);
            one = AddResult("К1", 2);
            two = AddResult("К2", 3);
            three = AddResult("К3", 4);
            four = AddResult("К4", 5);
            five = AddResult("К5", 6);
            // The last column, index 6, starts at 4 + 6·42 = 256 and its 38-pixel box ends at 294,
            // so width 297 fits; the boxes end at 26 + 22 = 48, within height 60.
            Size = new Size(297, 60);
        }

        private CheckBox AddResult(string caption, int index)
        {
            // For index 2 the column starts at 4 + 2·42 = 88; captions sit at y = 4 and boxes at y
            // = 26.
            var left = 4 + index * 42;
            Controls.Add(new Label { Text = caption, AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(left, 4), Size = new Size(38, 18) });
            var box = new CheckBox
                          {
                              ThreeState = true,
                              AutoCheck = false,
                              CheckState = CheckState.Indeterminate,
                              CheckAlign = ContentAlignment.MiddleCenter,
                              Location = new Point(left, 26),
                              Size = new Size(38, 22)
                          };
            Controls.Add(box);
            return box;
        }

        private static void Show(CheckBox box, bool? value)
        {
            // null shows as indeterminate, true as checked and false as unchecked.
            box.CheckState = value == null ? CheckState.Indeterminate : value.Value ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// The setters are write-only; the control never reads values back.
        /// </summary>
        public bool? One { set { Show(one, value); } }
        public bool? Two { set { Show(two, value); } }
        public bool? Three { set { Show(three, value); } }
        public bool? Four { set { Show(four, value); } }
        public bool? Five { set { Show(five, value); } }
        public bool? ReqOne { set { Show(reqOne, value); } }
        public bool? ReqTwo { set { Show(reqTwo, value); } }

        public void Clear()
        {
            // Resets all seven boxes, requirements included, to the no-value state.
            foreach (var box in new[] { reqOne, reqTwo, one, two, three, four, five })
                Show(box, null);
        }
    }
}
