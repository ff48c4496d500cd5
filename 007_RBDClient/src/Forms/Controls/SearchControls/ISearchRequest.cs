/*
 * Search request with an optional region and two optional Guid scopes, plus a Castle ActiveRecord
 * SimpleQuery over five-field tuples.
 */
using System;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Controls.SearchControls
{
    public interface ISearchRequest
    {
        int? Region { get; set; }

        Guid? Government { get; set; }

        Guid? Area { get; set; }

        SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> Query { get; set; }
    }
}
