using System;
using System.Collections.Generic;

namespace RBD.Client.Services.Import.Bulk.Linker
{
    /// <summary>
    /// Look-ups of the bulk linker's id tables, where an id of Guid.Empty marks an object that is
    /// known but broken or excluded from the import (Mark...AsBroken).
    /// </summary>
    public static class LinkerDictionaryExtensions
    {
        /// <summary>
        /// The id registered for the key: broke is called when the import has no such key, exclude
        /// when the key's object is kept out of the import; both give false and Guid.Empty.
        /// </summary>
        public static bool TryFind<TKey>(this IDictionary<TKey, Guid> dictionary, TKey key, Action broke, Action exclude, out Guid id)
        {
            if (!dictionary.TryGetValue(key, out id))
            {
                id = Guid.Empty;
                if (broke != null) broke();
                return false;
            }
            if (id == Guid.Empty)
            {
                if (exclude != null) exclude();
                return false;
            }
            return true;
        }
    }
}
