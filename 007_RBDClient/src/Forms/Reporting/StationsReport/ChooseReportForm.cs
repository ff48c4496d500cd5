/*
 * Shows a modal list of report names, one button per name, and returns the name of the button
 * clicked. ChooseReport builds the form, blocks on ShowDialog, then reads Selected, which the
 * click handler sets just before closing. Closing the window any other way leaves Selected null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;

namespace RBD.Client.Forms.Reporting.StationsReport
{
    public partial class ChooseReportForm : RbdForm
    {
        private ChooseReportForm(IEnumerable<string> reportNames)
        {
            InitializeComponent();

            var height = 0;
            foreach (var reportName in reportNames.OrderBy(x => x))
            {
                var button = new SimpleButton
                                 {
                                     Text = reportName,
                                     Dock = DockStyle.Top
                                 };
                button.Click += button_Click;
                Controls.Add(button);
                // Top-docked controls are laid out from the end of the collection, so moving each
                // new button to index 0 keeps the sorted names in top-to-bottom order.
                Controls.SetChildIndex(button, 0);
                height += button.Height;
            }
            // Using the summed button heights makes the buttons fill the form exactly; with no
            // names the client height is zero.
            ClientSize = new Size(ClientSize.Width, height);
        }

        public static string ChooseReport(IEnumerable<string> reportNames)
        {
            var form = new ChooseReportForm(reportNames);
            form.ShowDialog();
            return form.Selected;
        }

        public string Selected { get; private set; }

        private void button_Click(object sender, EventArgs e)
        {
            Selected = ((SimpleButton)sender).Text;
            Close();
        }
    }
}
