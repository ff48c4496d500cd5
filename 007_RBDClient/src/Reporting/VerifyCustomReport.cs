/*
 * Builds one validation result per data row. Rows come from GetData on first access to Items and
 * are reused after that. GetErrorItems gives DomainValidator.Validate each row, the full row set
 * and the property list from GetProperties.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using RBD.Client.Common;
using RBD.Client.Common.Entity.Reporting;

namespace RBD.Client.Reporting
{
    public abstract class VerifyCustomReport
    {

        private object[] items = null;
        /// <summary>
        /// If GetData returns null, the cache stays empty, so GetData runs again on the next
        /// access.
        /// </summary>
        protected object[] Items
        {
            get
            {
                if (items == null)
                {
                    items = GetData();
                }
                return items;
            }
        }

        protected Int32? region = null;

        protected abstract Object[] GetData();
        protected abstract PropertyInfo[] GetProperties();


        /// <summary>
        /// Every row gets a DomainErrorItem, so the result has exactly one entry per row.
        /// </summary>
        protected List<DomainErrorItem> GetErrorItems()
        {
            List<DomainErrorItem> items = new List<DomainErrorItem>();

            var props = GetProperties();
            foreach (var item in Items)
            {
                DomainErrorItem itemResult = new DomainErrorItem();
                DomainValidator.Validate(item, itemResult, Items, props);
                items.Add(itemResult);
            }


            return items;

        }

    }
}
