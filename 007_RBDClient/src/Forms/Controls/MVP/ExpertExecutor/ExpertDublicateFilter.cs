/*
 * Runs the prepared Query, takes the distinct Guids from the first tuple field and loads the
 * matching RbdExperts records. When nothing is found it raises EmptyResult with a message and
 * returns an empty array. Query must be set before Get is called. Region, Government and Area are
 * only stored here.
 */
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.MVP.ExpertExecutor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ExpertDublicateFilter : ISearchRequest
    {
        public event EventHandler<CustomHandler<string>> EmptyResult;
        public SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid,string,string,string,int>> Query { get; set; }
        public ExpertDublicateFilter(int? region)
        {
            Region = region;
        }

        public IEnumerable<RbdExperts> Get()
        {
            var result = Query.Execute();
            // Distinct makes an expert that appears in several tuple rows get requested only once.
            var ids = result.Select(x => x.X1).Distinct();
            if (!ids.Any())
            {
                if (EmptyResult != null)
                    EmptyResult(this, new CustomHandler<string>("Поиск не дал результатов"));
                
                return new RbdExperts[0];
            }

            return RbdExperts.FindAll(ids.ToArray());
        }

        public int? Region { get; set; }
        public Guid? Government { get; set; }
        public Guid? Area { get; set; }
    }
}
