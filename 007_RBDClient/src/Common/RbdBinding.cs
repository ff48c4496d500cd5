/*
 * Wraps any sequence in a BindingList by adding its items one by one, in enumeration order.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace RBD.Client.Common
{
    public class RbdBinding<T> : BindingList<T>
    {
        public RbdBinding(IEnumerable<T> items)
        {
            foreach(T item in items)
            {
                Add(item);
            }
        }
    }
}
