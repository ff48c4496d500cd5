/*
 * Attribute that tags a code element with a report file name, passed to its one constructor.
 */
using System;

namespace RBD.Client.Common.Entity.Reporting
{
    public class ReportNameAttribute : Attribute
    {
        public ReportNameAttribute(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }
        
    }
}
