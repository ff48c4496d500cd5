// Stand-in for the ForEach extension of the old Castle.Core (namespace Castle.Core), which the
// served Castle.Core no longer makes public; the client's files reach it through "using Castle.Core;".
using System;
using System.Collections.Generic;

namespace Castle.Core
{
    public static class CollectionExtensions
    {
        /// <summary>Runs the action on each item, in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
