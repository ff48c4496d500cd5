/*
 * Tests restoring participants from the deleted-objects view that DeletedObjectsPresenterFactory
 * builds for SecureObjectType.Participants. Fill seeds one school and one participant already
 * marked DeleteType.Participants. For the duplicate-code test only, it also adds a live
 * participant of the same school and gives both the same code. Each test ticks checkSelectAll,
 * clicks btnRestore with dialogs answered Yes, checks the messages OnForm returns, then reads the
 * stored row back in a new SessionScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Common.Enums;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP.DeletedObjects;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The deleted participants of «Администрирование → Удаленные объекты → Участники» (the presenter
    /// DeletedObjectsPresenterFactory gives ContentForm for that node, on DeletedObjectsControl).
    /// </summary>
    [TestFixture]
    public class DeletedParticipantsTests : CollectDatabase
    {
        /// <summary>
        /// Id of the seeded deleted participant: Fill inserts it and both tests look it up by it.
        /// </summary>
        private readonly Guid participant = Guid.NewGuid();

        /// <summary>
        /// Reference rows go first because the participant row refers to document type 1, category
        /// 2, citizenship 1 and study 1. The school is inserted before the participant, whose
        /// SchoolRegistration points at it.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт РФ')");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (2, 2, 'Обучающийся')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            var school = Guid.NewGuid();
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            // DeleteType is written as the enum's int value, so the participant starts out deleted
            // as a participant and the view lists it.
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, DocumentSeries, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, '4500', 'Иванов', 'Иван', '123456', 1, 0, 0, '11А', '2008-03-01', 0, 2, @p1, 1, @p2, CURRENT_TIMESTAMP, 1)", participant, (int)DeleteType.Participants, school);
            // Fill can see the running test's name, so only the duplicate-code test gets the
            // second participant; the restore test sees a single row.
            if (TestContext.CurrentContext.Test.MethodName == nameof(AParticipantWhoseCodeIsTakenInItsSchoolStaysDeleted))
            {
                // A live participant of the same school holds the deleted one's code.
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, DocumentSeries, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, '4500', 'Петров', 'Петр', '654321', 1, 0, 0, '11А', '2008-04-01', 0, 2, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), school);
                // The UPDATE has no WHERE, so both participants get code '0001'. That shared code
                // is the collision the restore must refuse.
                Exec(connection, "UPDATE rbd_Participants SET ParticipantCode = '0001'");
            }
        }

        [Test]
        public void ARestoredParticipantLeavesTheListAndIsStoredLive()
        {
            // The factory returns a presenter; its CurrentView is cast to the control whose child
            // controls the test drives.
            var view = (DeletedObjectsControl)DeletedObjectsPresenterFactory.Create(typeof(DeletedObjectsControl), SecureObjectType.Participants).CurrentView;
            var messages = OnForm(view, () =>
            {
                ((CheckEdit)view.Controls.Find("checkSelectAll", true).Single()).Checked = true;
                Click(view, "btnRestore");

                // The grid is read inside OnForm, while the view is still up. An empty
                // DeletedObjectEntity list means the restored row left the view.
                CollectionAssert.IsEmpty((IList<DeletedObjectEntity>)((GridControl)view.Controls.Find("gridDeletedObjects", true).Single()).DataSource);
            }, DialogResult.Yes);
            // Exactly one message is expected; joining all messages puts them in the failure text
            // if the count differs.
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
            // A fresh SessionScope reads the participant from the database, where its DeleteType
            // must now be None.
            using (new SessionScope())
                Assert.AreEqual(DeleteType.None, ActiveRecordBase<RbdParticipants>.Find(participant).DeleteType);
        }

        [Test]
        public void AParticipantWhoseCodeIsTakenInItsSchoolStaysDeleted()
        {
            var view = (DeletedObjectsControl)DeletedObjectsPresenterFactory.Create(typeof(DeletedObjectsControl), SecureObjectType.Participants).CurrentView;
            var messages = OnForm(view, () =>
            {
                ((CheckEdit)view.Controls.Find("checkSelectAll", true).Single()).Checked = true;
                Click(view, "btnRestore");
            }, DialogResult.Yes);
            // The refusal reaches the user as a message containing "не уникальный код".
            StringAssert.Contains("не уникальный код", string.Join("\n", messages));
            using (new SessionScope())
            {
                var deleted = ActiveRecordBase<RbdParticipants>.Find(participant);
                // The participant stays deleted; calling TryRestore directly then gives one
                // result, DublicateByCode.
                Assert.AreEqual(DeleteType.Participants, deleted.DeleteType);
                // The restore of the participants' list refuses it too.
                Assert.AreEqual(RestoreResult.DublicateByCode, deleted.TryRestore(DeleteType.Participants).Single().RestoreResult);
            }
        }
    }
}
