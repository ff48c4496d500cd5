/*
 * Collects the error messages for one named field and exposes them as a single string joined with
 * "; ".
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity.Reporting
{
    public class FieldErrorItem
    {
        public FieldErrorItem()
        {
            ErrorList = new List<string>();
        }

        public string FieldName { get; set; }
        public string FieldDescription { get; set; }
        /// <summary>
        /// Returns an empty string, not null, when ErrorList has no entries.
        /// </summary>
        public string Errors { get { return ErrorList.Count > 0 ? String.Join("; ", ErrorList.ToArray()) : String.Empty;} }
        
        public List<string> ErrorList{ get; set; }
    }
}
