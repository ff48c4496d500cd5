/*
 * Keeps a region's field errors and splits them into two strings by matching parts of each field's
 * name. HasErrors is true when either string is non-empty.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Common.Entity.Reporting
{
    public class RegionControlItem
    {
        public List<FieldErrorItem> Errors;

        public string VALNORENErrors { get{ return GetErrors("VALNOREN", "Name"); } }
        public string GEKErrors { get { return GetErrors("GEK", "EGEWWW"); } }

        public bool HasErrors { get { return VALNORENErrors.Length + GEKErrors.Length > 0; } }

        public string GetErrors(params string[] prefixes)
        {
            var errors = "";
            foreach (var err in Errors)
            {
                foreach (var prefix in prefixes)
                {
                    // A field matches when the prefix occurs anywhere in FieldName, using a
                    // culture-sensitive search. Every appended entry ends with "; ".
                    if (err.FieldName.IndexOf(prefix) >= 0)
                        if (err.ErrorList.Count > 0)
                            errors += err.FieldDescription + ": " + err.Errors + "; ";
                }
            }
            return errors;
        }
    }
}
