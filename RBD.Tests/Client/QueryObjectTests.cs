/*
 * Runs WorkerAppointOnStationExamQuery against an ISession proxy whose interceptor records the
 * calls instead of querying. It keeps the SQL passed to CreateSQLQuery, each bound parameter by
 * name and the number of ExecuteUpdate calls. The ISQLQuery proxy it returns shares the same
 * Recorder, so calls on both proxies land in one set of fields. The tests then check which filter
 * clauses and parameters appear for given query properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using NHibernate;
using NUnit.Framework;
using RBD.Client.Domain.Stations;
using RBD.Common.Enums;

namespace RBD.Tests.Client
{
    /// <summary>
    /// A query object's SQL and parameters as it hands them to the NHibernate session (a recording
    /// session stands in for the database).
    /// </summary>
    [TestFixture]
    public class QueryObjectTests
    {
        /// <summary>
        /// Any member not handled below throws NotSupportedException, so a query that calls
        /// anything else fails the test instead of getting a default value.
        /// </summary>
        private class Recorder : Castle.DynamicProxy.IInterceptor
        {
            private readonly ProxyGenerator generator;
            public string Sql;
            public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
            public int Executed;

            public Recorder(ProxyGenerator generator)
            {
                this.generator = generator;
            }

            public void Intercept(IInvocation invocation)
            {
                switch (invocation.Method.Name)
                {
                    case "CreateSQLQuery":
                        Sql = (string)invocation.Arguments[0];
                        // The query proxy reuses this interceptor, so its SetParameter and
                        // ExecuteUpdate calls are recorded here too.
                        invocation.ReturnValue = generator.CreateInterfaceProxyWithoutTarget<ISQLQuery>(this);
                        return;
                    case "SetParameter":
                    case "SetParameterList":
                        // Lists are copied into object arrays so the tests can compare them
                        // element by element. A string is also IEnumerable but is kept whole.
                        var value = invocation.Arguments[1];
                        Parameters[(string)invocation.Arguments[0]] = value is IEnumerable && !(value is string)
                            ? ((IEnumerable)value).Cast<object>().ToArray()
                            : value;
                        // Returning the proxy lets the query chain its setter calls.
                        invocation.ReturnValue = invocation.Proxy;
                        return;
                    case "get_QueryString":
                        invocation.ReturnValue = Sql;
                        return;
                    case "ExecuteUpdate":
                        // ExecuteUpdate reports 0 rows, and Run asserts that it ran exactly once.
                        Executed++;
                        invocation.ReturnValue = 0;
                        return;
                }
                throw new NotSupportedException(invocation.Method.Name);
            }
        }

        private static Recorder Run(WorkerAppointOnStationExamQuery query)
        {
            var generator = new ProxyGenerator();
            var recorder = new Recorder(generator);
            query.ExecuteNonQuery(generator.CreateInterfaceProxyWithoutTarget<ISession>(recorder));
            Assert.AreEqual(1, recorder.Executed);
            return recorder;
        }

        [Test]
        public void FiltersAreLeftOutWithTheirParametersWhenNotAsked()
        {
            var recorder = Run(new WorkerAppointOnStationExamQuery
                                   {
                                       ExamGlobalIds = new[] { 101, 102 },
                                       GovernmentIds = new Guid[0],
                                       AreaIds = new Guid[0]
                                   });

            // With empty government and area lists and no role, the SQL keeps no '{', no
            // government clause and no role clause. Only WorkerPosition and ExamGlobalIds are
            // bound.
            StringAssert.DoesNotContain("{", recorder.Sql);
            StringAssert.DoesNotContain(":GovernmentIds", recorder.Sql);
            StringAssert.DoesNotContain("SWorkerRoleID", recorder.Sql);
            CollectionAssert.AreEquivalent(new[] { "WorkerPosition", "ExamGlobalIds" }, recorder.Parameters.Keys);
            // The query binds WorkerPosition on its own, as the int value of
            // WorkerPositionCode.WSet.
            Assert.AreEqual((int)WorkerPositionCode.WSet, recorder.Parameters["WorkerPosition"]);
            CollectionAssert.AreEqual(new object[] { 101, 102 }, (object[])recorder.Parameters["ExamGlobalIds"]);
        }

        [Test]
        public void AskedFiltersBindTheirValuesAndLists()
        {
            var government = Guid.NewGuid();
            var recorder = Run(new WorkerAppointOnStationExamQuery
                                   {
                                       ExamGlobalIds = new[] { 101 },
                                       GovernmentIds = new[] { government },
                                       AreaIds = new Guid[0],
                                       SWorkerRoleId = WorkerRoleCode.Member
                                   });

            // A non-empty GovernmentIds adds its IN clause and list, and a set role adds its
            // clause bound as an int. The empty AreaIds still adds neither.
            StringAssert.Contains("s.GovernmentID IN (:GovernmentIds)", recorder.Sql);
            StringAssert.Contains("swoe.SWorkerRoleID = :SWorkerRoleId", recorder.Sql);
            StringAssert.DoesNotContain(":AreaIds", recorder.Sql);
            CollectionAssert.AreEqual(new object[] { government }, (object[])recorder.Parameters["GovernmentIds"]);
            Assert.AreEqual((int)WorkerRoleCode.Member, recorder.Parameters["SWorkerRoleId"]);
            Assert.IsFalse(recorder.Parameters.ContainsKey("AreaIds"));
        }
    }
}
