using System;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using PerpetuumSoft.Reporting.View;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Tests.Client.Collect;

namespace RBD.Tests.Client.StuffOrder
{
    /// <summary>
    /// The safe-pack order of a stage (WaveOrderListQuery, as the order list and the order window read it) on a
    /// fresh local database: EGE exam 5 and GVE exam 6 of stage 1, each participant registered and appointed to a PPE.
    /// </summary>
    [TestFixture]
    public class WaveOrderListTests : CollectDatabase
    {
        private readonly Guid order = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (5, 1, 1, '2026.06.01', 4, 1)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (6, 1, 1, '2026.06.01', 5, 1)");
            Guid station = Guid.NewGuid(), stationExam5 = Guid.NewGuid(), stationExam6 = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', '', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Area, Government);
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 5, @p1, CURRENT_TIMESTAMP, 1)", stationExam5, station);
            Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 6, @p1, CURRENT_TIMESTAMP, 1)", stationExam6, station);
            // Two live participants and a deleted one on the EGE exam, one on the GVE exam.
            AddAppointed(connection, 0, 5, stationExam5);
            AddAppointed(connection, 0, 5, stationExam5);
            AddAppointed(connection, 1, 5, stationExam5);
            AddAppointed(connection, 0, 6, stationExam6);
            Exec(connection, "INSERT INTO scp_WaveQueries (WaveQueryID, WaveCode, AddSheetsTwo, ReturnPacks, SecurePacks, SecurePacks1, OrderTypeCode, OrderStatusCode, CreateDate, REGION) VALUES (@p0, 1, 0, 0, 10, 0, 1, 1, CURRENT_TIMESTAMP, 1)", order);
        }

        /// <summary>
        /// The appointed count takes the same participants as the registered one: live ones on the stage's EGE exams.
        /// </summary>
        [Test]
        public void TheAppointedCountTakesTheParticipantsTheRegisteredCountTakes()
        {
            var entity = new WaveOrderListQuery(order).ExecuteScalar();
            Assert.AreEqual(2, entity.ParticipantRegistrationCount);
            Assert.AreEqual(2, entity.ParticipantAppointmentCount);
        }

        /// <summary>
        /// The printed form of a by-region order whose consignee address is gone shows its rows' own addresses (the
        /// address's lookup threw).
        /// </summary>
        [Test]
        public void AByRegionOrderWhoseConsigneeAddressIsGoneIsPrintedWithItsRowsAddresses()
        {
            var row = new StuffOrderDetailEntity { ConsigneeFullAdress = "ул. Ленина, 1" };
            var manager = new StuffOrderReportManager(new StuffOrderListEntity { RegionQueryType = RegionQueryTypeCode.ByRegion, ConsigneeAdressId = Guid.NewGuid() },
                new[] { row }, new StuffOrderTotalsEntity[0]);
            OnForm(new Panel(), () =>
            {
                manager.GenerateReport();
                Application.OpenForms.OfType<PreviewForm>().Single().Close();
            });

            Assert.AreEqual("ул. Ленина, 1", row.ConsigneeFullAdress);
        }

        private static void AddAppointed(FbConnection connection, int deleteType, int examGlobalId, Guid stationExam)
        {
            Guid participant = Guid.NewGuid(), exam = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, CitizenshipID, SchoolRegistration, CreateDate, REGION, DeleteType) VALUES (@p0, 'Иванов', 'Иван', '1', 1, 0, 0, '11А', CURRENT_TIMESTAMP, 0, 1, 1, @p1, CURRENT_TIMESTAMP, 1, @p2)", participant, Guid.NewGuid(), deleteType);
            Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, CURRENT_TIMESTAMP, 1)", exam, participant, examGlobalId);
            Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ExamGlobalID, ParticipantsExamsID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), examGlobalId, exam, stationExam);
        }
    }
}
