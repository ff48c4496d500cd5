/*
 * Holds the queued items and batch settings shared by the seating stored procedure executors,
 * which serialize Items and pass them to database procedures.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using NHibernate;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Queryes;
using TORNETOR.Client.Dto;
using RBD.Client.Services.SeatingServices.Entity;
using NHibernate.Type;
using RBD.Client.Domain;
using RBD.Client.Domain.QueryObject;
using RBD.Client.Interfaces;
using static RBD.WinsdorContainer;
using RBD.Client.Services.SeatingServices.DBExecutors;

namespace RBD.Client.Services.SeatingServices.SeatExecutors.DB
{
    public abstract class StoredMethodBase<T> : IQueryObject
    {
        /// <summary>
        /// A hash set, so adding an equal item twice queues it once.
        /// </summary>
        protected HashSet<T> Items;


        protected StoredMethodBase()
        {
            Items = new HashSet<T>();
        }


        /// <summary>
        /// Returns the object itself so calls can be chained.
        /// </summary>
        public IQueryObject AddRange(IEnumerable<T> items)
        {
            Items.UnionWith(items);
            return this;
        }


        public abstract void ExecuteNonQuery(ISession session);


        protected virtual int Step
        {
            // Batch size used by subclasses when splitting Items.
            get { return 1000; }
        }

        protected static ISerializer Serializer
        {
            // Resolved from the container on each access.
            get { return GetContainer.Resolve<ISerializer>(); }
        }
    }
}
