/*
 * Carries the blank work code handed to report generators. Clone makes a shallow MemberwiseClone,
 * so original and copy share the same code string.
 */
using System;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP
{
    public class ReportItem : ICloneable
    {
        private string _blankWorkCode;

        public ReportItem(string workCode)
        {
            BlankWorkCode = workCode;
        }

        public string BlankWorkCode
        {
            get { return _blankWorkCode; }
            set
            {
                _blankWorkCode = value;
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
