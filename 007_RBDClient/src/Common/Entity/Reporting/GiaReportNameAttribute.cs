/*
 * Attribute that carries an optional report file name; the parameterless constructor leaves
 * FileName null.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class GiaReportNameAttribute : Attribute
    {
        public GiaReportNameAttribute()
        {
        }

        public GiaReportNameAttribute(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
    }
}
