/*
 * Entity keyed by a settable Guid, with read-only IsNull and IsNew flags.
 */
using System;

namespace RBD.Client.Domain.Base
{
    public interface IGuidKey
    {
        Guid Id { get; set; }

        bool IsNull { get; }

        bool IsNew { get; }
    }
}
