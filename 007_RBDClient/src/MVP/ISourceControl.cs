/*
 * Control backed by an RbdBinding of Guid-keyed rows. SelectedRow is typed by the interface's T,
 * while SetSource and GetSource use their own T1, which need not match.
 */
using System;
using RBD.Client.Common;
using RBD.Client.Domain.Base;

namespace RBD.Client.MVP
{
    public interface ISourceControl<T> where T : class, IGuidKey, new()
    {
        T SelectedRow { get; }

        void SetSource<T1>( RbdBinding<T1> source ) where T1 : class, IGuidKey;
        void SetSource<T1>( RbdBinding<T1> source, Guid? rowId ) where T1 : class, IGuidKey;
        RbdBinding<T1> GetSource<T1>() where T1 : class, IGuidKey;
    }
}
