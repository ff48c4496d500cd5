using System;
using System.Collections.Generic;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Planning
{
    /// <summary>
    /// A station's worker need as the worker appointment shows it and the random appointment caps
    /// its pick with it (StationAppointmentDtoEntityExtensions).
    /// </summary>
    [TestFixture]
    public class StationWorkerNeedTests
    {
        private static StationAppointmentDtoEntity Station(params AuditoryExamWorkerNeed[] needs)
        {
            var station = new StationAppointmentDtoEntity { StationID = Guid.NewGuid(), VoiceAuditoryCount = 1 };
            station.WorkerNeeded.AddRange(needs);
            return station;
        }

        /// <summary>
        /// Written exams: a shared room counts once with its largest shortage, and the chosen
        /// stations' need is the sum; a station that already has a manager needs none.
        /// </summary>
        [Test]
        public void WrittenNeedIsTheAuditoriumShortageSummedOverTheChosenStations()
        {
            Guid roomA = Guid.NewGuid(), roomB = Guid.NewGuid();
            var first = Station(new AuditoryExamWorkerNeed(new HashSet<int> { 1 }, roomA, 2),
                                new AuditoryExamWorkerNeed(new HashSet<int> { 2 }, roomA, 1),
                                new AuditoryExamWorkerNeed(new HashSet<int> { 1 }, roomB, 3));
            var second = Station(new AuditoryExamWorkerNeed(new HashSet<int> { 1 }, roomA, 1));

            Assert.AreEqual(5, first.GetWorkerNeedInt(GiaForm.Written, WorkerPositionCode.Organizer));
            Assert.AreEqual(6, new List<StationAppointmentDtoEntity> { first, second }.GetWorkerNeed(GiaForm.Written, WorkerPositionCode.Organizer));
            Assert.AreEqual(0, new List<StationAppointmentDtoEntity> { first }.GetWorkerNeed(GiaForm.Written, null));

            first.WorkerCount = 1;
            Assert.AreEqual(0, first.GetWorkerNeedInt(GiaForm.Written, WorkerPositionCode.Manager));
            first.WorkerCount = 0;
            Assert.AreEqual(1, first.GetWorkerNeedInt(GiaForm.Written, WorkerPositionCode.Manager));
        }

        /// <summary>
        /// Oral part: the modelled need (by role when a role is chosen) is shown and caps the pick;
        /// an unmodelled station shows "?", an EGE date without oral rooms "---".
        /// </summary>
        [Test]
        public void VoiceNeedComesFromTheModelledDeficitOrIsMarkedUncountable()
        {
            var station = Station(new AuditoryExamWorkerNeed(new HashSet<int> { 1 }, Guid.NewGuid(), 4));
            Assert.AreEqual("?", station.GetWorkerNeed(GiaForm.Verbal, WorkerPositionCode.Organizer, null));

            station.WorkerCountVoiceNeed = 3;
            station.WorkerDeficit.AddRange(new[] { WorkerRoleCode.OperatorPC, WorkerRoleCode.PrepWorker, WorkerRoleCode.PrepWorker });
            Assert.AreEqual("3", station.GetWorkerNeed(GiaForm.Verbal, WorkerPositionCode.Organizer, null));
            Assert.AreEqual("2", station.GetWorkerNeed(GiaForm.Verbal, WorkerPositionCode.Organizer, WorkerRoleCode.PrepWorker));
            Assert.AreEqual(3, station.GetWorkerNeedInt(GiaForm.Verbal, WorkerPositionCode.Organizer));

            station.VoiceAuditoryCount = 0;
            Assert.AreEqual("---", station.GetWorkerNeed(GiaForm.StandardAndVoice, WorkerPositionCode.Organizer, null));
        }
    }
}
