using System;
using System.Linq;
using NUnit.Framework;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.Forms.StuffOrder.Detail.Providers;
using RBD.Common.Enums;

namespace RBD.Tests.Forms
{
    [TestFixture]
    public class StuffOrderProviderTests
    {
        private class Parameters : IStuffOrderDetailParameters
        {
            public bool OnlyAppointed { get; set; }
            public bool OnlyDistributedStations { get; set; }
            public bool OnlyStationsWithPack { get; set; }
            public bool OnlyStationsIsTom { get; set; }
            public bool OnlyStationsWithEge { get; set; }
            public StationFlags[] SelecteStationFlags { get; set; } = new StationFlags[0];
            public Guid[] GovernmentIds { get; set; } = new Guid[0];
            public Guid[] AreaIds { get; set; } = new Guid[0];
        }

        private static readonly Guid Msu1 = Guid.NewGuid();
        private static readonly Guid Msu2 = Guid.NewGuid();

        private static StuffOrderDetailEntity Station(int code, Guid msu, StationFlags flags, int? exam = 1, int quantity = 0, int reserved = 0)
        {
            return new StuffOrderDetailEntity
                {
                    StationCode = code, GovernmentId = msu, StationFlags = flags, ExamGlobalId = exam,
                    PackVolume1 = 5, Quantity1 = quantity, Quantity1Reserved = reserved
                };
        }

        private static int[] Filter(IStuffOrderDetailParameters parameters, params StuffOrderDetailEntity[] rows)
        {
            // The order card takes its provider from the factory and filters the loaded rows through it.
            var provider = StuffOrderProviderFactory.GetProvider(new StuffOrderListEntity { TechnologyCode = 1, ExamGlobalId = 1 });
            return provider.GetFilteredQuery(rows, parameters).Select(x => x.StationCode).ToArray();
        }

        // Chosen station kinds are joined into one mask (a station with any of them passes), and the
        // municipality list narrows the result further; an empty list restricts nothing.
        [Test]
        public void StationFlags_AnyChosenKindPasses_AndFiltersCombine()
        {
            var rows = new[]
                {
                    Station(1, Msu1, StationFlags.PVR),
                    Station(2, Msu1, StationFlags.EC | StationFlags.CanUseEGE),
                    Station(3, Msu1, StationFlags.CanUseEGE),
                    Station(4, Msu2, StationFlags.PVR)
                };

            Assert.That(Filter(new Parameters(), rows), Is.EqualTo(new[] {1, 2, 3, 4}));
            Assert.That(Filter(new Parameters { SelecteStationFlags = new[] {StationFlags.PVR, StationFlags.EC} }, rows),
                        Is.EqualTo(new[] {1, 2, 4}));
            Assert.That(Filter(new Parameters { SelecteStationFlags = new[] {StationFlags.PVR, StationFlags.EC}, GovernmentIds = new[] {Msu1} }, rows),
                        Is.EqualTo(new[] {1, 2}));
        }

        // "Only appointed" leaves out stations not tied to the exam; "only with packs" keeps a station
        // whose packs are all reserved by other orders, and drops one with none at all.
        [Test]
        public void OnlyAppointedAndOnlyWithPacks_CountReservedPacks()
        {
            var rows = new[]
                {
                    Station(1, Msu1, StationFlags.None, exam: null, quantity: 2),
                    Station(2, Msu1, StationFlags.None, quantity: 0, reserved: 3),
                    Station(3, Msu1, StationFlags.None),
                    Station(4, Msu1, StationFlags.None, quantity: 1)
                };

            Assert.That(Filter(new Parameters { OnlyAppointed = true }, rows), Is.EqualTo(new[] {2, 3, 4}));
            Assert.That(Filter(new Parameters { OnlyStationsWithPack = true }, rows), Is.EqualTo(new[] {1, 2, 4}));
            Assert.That(Filter(new Parameters { OnlyAppointed = true, OnlyStationsWithPack = true }, rows), Is.EqualTo(new[] {2, 4}));
        }
    }
}
