using System;
using System.Linq;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The participants register (ParticipantsPresenter on ParticipantsControl, as ContentForm opens it for a
    /// school's node of the «Участники» tree).
    /// </summary>
    [TestFixture]
    public class ParticipantCardTests : CollectDatabase
    {
        private readonly Guid school = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (2, 2, 'Обучающийся')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт')");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
        }

        [Test]
        public void ANewParticipantSavedInTheCardIsListedInHisSchool()
        {
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.Surname = "Иванов";
                view.ParticipantName = "Иван";
                view.DocumentTypeSelected = 1;
                view.DocumentSeries = "4500";
                view.DocumentNumber = "123456";
                view.BirthDay = new DateTime(2008, 3, 1);
                view.Sex = Gender.Male;
                view.PClass = "11А";
                view.ParticipiantCategorySelected = 2;
                view.EducationFormSelected = 1;
                view.SchoolsSelected = school;
                Click(view, "btnSave");

                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                Assert.AreEqual("Иванов", view.GetSource<RbdParticipants>().Single().Fio.Surname);
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var participant = ActiveRecordBase<RbdParticipants>.FindAll().Single();
                Assert.AreEqual(new object[] { "Иван", "123456", school, DeleteType.None },
                    new object[] { participant.Fio.Name, participant.Document.DocumentNumber, participant.SchoolRegistration.Id, participant.DeleteType });
            }
        }
    }
}
