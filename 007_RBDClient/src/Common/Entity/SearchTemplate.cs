/*
 * Serializable set of search criteria, each naming a class, a field and a value.
 */
using System;

namespace RBD.Client.Common.Entity
{
    [Serializable]
    public class SearchTemplate
    {
        public SearchTemplate()
        {
            // Values starts as an empty array, not null.
            Values = new SearchTemplateItem[0];
        }

        public SearchTemplateItem[] Values { get; set; }
    }

    [Serializable]
    public class SearchTemplateItem
    {
        public String ClassName { get; set; }

        public String FieldName { get; set; }

        public Object Value { get; set; }
    }
}
