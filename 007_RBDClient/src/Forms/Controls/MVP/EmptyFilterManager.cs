/*
 * A station filter manager that yields no filters, shared as a single instance.
 */
using System.Collections.Generic;
using RBD.Client.Domain.Stations.StationsQueries.StationFilters;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.MVP
{
    public class EmptyFilterManager : IStationFilterManager
    {
        /// <summary>
        /// Set once by the static constructor; the private constructor blocks other instances.
        /// </summary>
        public static EmptyFilterManager Empty { get; private set; }
        
        public IEnumerable<IStationQueryFilter> GetFilters()
        {
            // Returns a new empty array on each call.
            return new IStationQueryFilter[0];
        }

        static EmptyFilterManager()
        {
            Empty = new EmptyFilterManager();
        }

        private EmptyFilterManager()
        {
        }
    }
}
