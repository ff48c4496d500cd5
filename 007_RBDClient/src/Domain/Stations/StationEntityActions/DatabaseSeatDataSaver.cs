/*
 * Collects query objects and runs them all in one NHibernate transaction on a session from the
 * ActiveRecord session factory. AddQuery calls are chained to build the batch, then Flush executes
 * the queries in the order they were added.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate;
using RBD.Client.Components;
using RBD.Client.Domain.QueryObject;

namespace RBD.Client.Domain.Stations.StationEntityActions
{
    public class DatabaseSeatDataSaver
    {
        private readonly List<IQueryObject> _queries;

        public DatabaseSeatDataSaver()
        {
            _queries = new List<IQueryObject>();
        }

        /// <summary>
        /// Returns this so that several AddQuery calls can be written as one chain before Flush.
        /// </summary>
        public DatabaseSeatDataSaver AddQuery(IQueryObject query)
        {
            _queries.Add(query);

            return this;
        }

        public void Flush()
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder()
                .CreateSession(typeof(object));
            using (ITransaction transaction = session.BeginTransaction())
            {
                try
                {
                    foreach (var query in _queries)
                    {
                        query.ExecuteNonQuery(session);
                    }

                    // Commits only after every query has run; the first query that throws stops
                    // the loop.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the whole batch is rolled back and the error is logged. The
                    // original exception is then rethrown as the inner exception of a new
                    // Exception.
                    transaction.Rollback();
                    Logger.GetLogger().Error(ex.Message, ex);
                    throw new Exception("Ошибка при сохранении данных в БД", ex);
                }
            }
        }
    }
}
