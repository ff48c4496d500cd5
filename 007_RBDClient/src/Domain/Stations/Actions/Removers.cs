/*
 * Runs bulk station actions as direct update queries: CancelExportAction unlocks station exams on
 * chosen dates, and DeleteGroupAction finds stations that have no exams and soft-deletes stations.
 * Both get their NHibernate session and clock from WinsdorContainer through BaseStationAction.
 * Both clear the session after the update, so entities loaded before the update are not read back
 * with stale values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Criterion;
using RBD.Client.Services;

namespace RBD.Client.Domain.Stations.Actions
{
    public abstract class BaseStationAction
    {
        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected static TORNETOR.Client.Components.NHSessionFactory SessionFactory
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<TORNETOR.Client.Components.NHSessionFactory>();
            }
        }

        protected static IDateTimeService DateTimeService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IDateTimeService>();
            }
        }
    }

    public class CancelExportAction : BaseStationAction
    {
        private readonly Guid[] _stations;
        private readonly HashSet<DateTime> _dateTimes;

        public CancelExportAction(Guid[] stations, HashSet<DateTime> dateTimes)
        {
            _stations = stations;
            _dateTimes = dateTimes;
        }

        public void Execute()
        {
            // TransactionMode.New opens its own transaction instead of joining an outer one.
            using (var tr = new TransactionScope(TransactionMode.New))
            {
                // With no stations or no dates nothing is run.
                if (_stations.Length > 0 && _dateTimes.Count > 0)
                {
                    // Exams are matched by their normalized date, and exams without one are
                    // skipped.
                    IEnumerable<int> examsGlobal =
                        DatExams
                        .FindAll().Where(x => x.ExamDateNormalize.HasValue)
                        .Where(x => _dateTimes.Contains(x.ExamDateNormalize.Value))
                        .Select(x => x.ExamGlobalID)
                        .Distinct();


                    const string q =
                        @"UPDATE rbd_StationsExams
							SET LockOnStation = 0
							WHERE StationID IN (:station) AND ExamGlobalID IN (:ex)";
                    var query = SessionFactory.Session.CreateSQLQuery(q);
                    query.SetParameterList("station", _stations);
                    query.SetParameterList("ex", examsGlobal.ToArray());
                    query.ExecuteUpdate();
                    // Clearing the session drops loaded entities, so later reads take
                    // LockOnStation from the database instead of the session cache.
                    SessionFactory.Session.Clear();
                }
            }
        }
    }

    public class DeleteGroupAction : BaseStationAction
    {
        /// <summary>
        /// Returns the stations that have no station exams: the inner join keeps stations with at
        /// least one exam, and Except removes them from the input. For example, input {A, B} where
        /// only A has exams gives {B}.
        /// </summary>
        public Guid[] CanRemoved(Guid[] stations)
        {
            DetachedCriteria q = DetachedCriteria.For<RbdStations>()
                .Add(Restrictions.In("Id", stations))
                .CreateCriteria("StationExams", NHibernate.SqlCommand.JoinType.InnerJoin);

            var st = new ProjectionQuery<RbdStations, Guid>(q, Projections.ProjectionList()
                .Add(Projections.Id()));
            IEnumerable<Guid> result = st.Execute().Distinct();
            return stations.Except(result).ToArray();
        }

        public void Remove(Guid[] stations)
        {
            // Soft delete: rows stay in place and only get DeleteType and an UpdateDate from
            // DateTimeService; the list is used exactly as given, without a call to CanRemoved.
            const string q = @"update RbdStations set DeleteType=:del, UpdateDate=:date where Id in (:id)";
            var query = SessionFactory.Session.CreateQuery(q);
            query.SetParameter("del", RBD.Common.Enums.DeleteType.RbdStations);
            query.SetParameterList("id", stations);
            query.SetParameter("date", DateTimeService.Now);
            query.ExecuteUpdate();
            SessionFactory.Session.Clear();
        }
    }
}
