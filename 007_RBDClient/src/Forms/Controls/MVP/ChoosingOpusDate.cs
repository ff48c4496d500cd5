/*
 * Carries a cancel flag and a date held as a string, through plain properties that neither
 * validate nor convert.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    public class ChoosingOpusDate
    {
        private bool mCancel;
        private string mDate;

        public bool Cancel
        {
            get { return mCancel; }
            set { mCancel = value; }
        }

        public string Date
        {
            get { return mDate; }
            set { mDate = value; }
        }
    }
}
