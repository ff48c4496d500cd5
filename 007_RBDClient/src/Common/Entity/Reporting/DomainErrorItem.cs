/*
 * Holds a record's optional Id together with its per-field errors, and flattens those errors into
 * one report string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RBD.Client.Common.Entity.Reporting
{
    public class DomainErrorItem
    {
        public DomainErrorItem()
        {
            FieldErrorList = new List<FieldErrorItem>();
        }

        public Guid? Id { get; set; }
        /// <summary>
        /// Fields whose ErrorList is empty are skipped. Each remaining field becomes
        /// "FieldDescription: Errors", and these are joined with "; ".
        /// </summary>
        public string FieldErrors { get { return String.Join("; ", FieldErrorList.Where(x => x.ErrorList.Count > 0).Select(c => c.FieldDescription + ": " + c.Errors).ToArray()); } }

        public List<FieldErrorItem> FieldErrorList { get; set; }
    }
}
