/*
 * Holds a log entry's short and full text; ToString returns only ShortText, so formatting shows
 * the short form.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using RBD.Client.Common;

namespace RBD.Client.Forms.Controls.MVP
{
    public class LogMessage
    {
        public String ShortText { get; set; }
        public String Text { get; set; }

        public override string ToString()
        {
            return ShortText;
        }
    }
}
