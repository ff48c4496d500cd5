/*
 * Tests ParticipantsPresenter's card for the seeded school, plus several RbdParticipants and
 * certificate queries run on the same data. Fill seeds reference rows, one school, a live
 * participant Иванов and exam 101 of a Русский язык subject. The card tests drive the view through
 * btnAdd, btnEdit, btnSave, btnDelete and its properties inside OnForm, expect no message or
 * exactly one, then reread rows in a new SessionScope. Other tests first insert extra rows through
 * the session's own connection, or call domain queries directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.MVP;
using RBD.Common.Enums;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The participants register (ParticipantsPresenter on ParticipantsControl, as ContentForm opens it for a
    /// school's node of the «Участники» tree).
    /// A participant added on the card is stored with the card's fields and listed; an edited one is saved and listed anew;
    /// the GIA form chosen in its drop-down on a new participant lists that form's exams; the certificates page lists a
    /// reprinted certificate once.
    /// </summary>
    [TestFixture]
    public class ParticipantCardTests : CollectDatabase
    {
        /// <summary>
        /// School id shared by Fill and by every ParticipantsPresenter built here, which gets
        /// region 1, Government and this school.
        /// </summary>
        private readonly Guid school = Guid.NewGuid();

        /// <summary>
        /// Categories 2 and 1 both exist so tests can choose either. The participant refers to
        /// citizenship 1, study 1 and region 1.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (2, 2, 'Обучающийся')");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник текущего года')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            // Codes come from COUNT(*) + 1: the first insert sees 0 rows and gets 1, the fourth
            // sees 3 and gets 4. Type 3, used by the participants and the card, is therefore
            // "Паспорт иностранца".
            foreach (var type in new[] { "Паспорт РФ", "Свидетельство о рождении", "Паспорт иностранца", "Другой" })
                Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) SELECT COUNT(*) + 1, @p0 FROM rbdc_DocumentTypes", type);
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            // The id is not kept; tests find this participant as the single row or by surname
            // Иванов.
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, DocumentSeries, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, FinishRegion, CreateDate, REGION) VALUES (@p0, 1, 3, '4500', 'Иванов', 'Иван', '123456', 1, 0, 0, '11А', '2008-03-01', 0, 2, 0, 1, @p1, 1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), school);
            // Wave, subject and exam share SchemeVersionID 1. Exam 101 is the one the GIA-form
            // test lists and the restore test locks.
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName, SchemeVersionID) VALUES (1, 1, 'Основной этап', 1)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectGlobalID, SubjectName, TestTypeCode, SchemeVersionID) VALUES (1, 1, 'Русский язык', 4, 1)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType, SchemeVersionID) VALUES (101, 1, 1, '2027.06.01', 4, 0, 1)");
        }

        [Test]
        public void AParticipantAddedOnTheCardIsStoredWithItsFieldsAndListed()
        {
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                // btnAdd opens a blank card; the properties below stand for the user's input, and
                // every selection matches a row Fill inserted.
                Click(view, "btnAdd");
                view.Surname = "Сидорова";
                view.ParticipantName = "Анна";
                view.DocumentTypeSelected = 3;
                view.DocumentSeries = "4501";
                view.DocumentNumber = "654321";
                view.BirthDay = new DateTime(2008, 5, 2);
                view.Sex = Gender.Female;
                view.CitizenshipSelected = 1;
                view.ParticipiantCategorySelected = 2;
                view.EducationFormSelected = 1;
                view.PClass = "11Б";
                view.SchoolsSelected = school;
                Click(view, "btnSave");

                // A successful save puts the view back in ControlMode.View, and the list now holds
                // both surnames in any order.
                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                CollectionAssert.AreEquivalent(new[] { "Иванов", "Сидорова" }, view.GetSource<RbdParticipants>().Select(x => x.Fio.Surname));
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var participant = ActiveRecordBase<RbdParticipants>.FindAll().Single(x => x.Fio.Surname == "Сидорова");
                // Comparing two arrays checks all stored fields in one assertion, including the
                // school the card chose.
                Assert.AreEqual(new object[] { "Анна", "4501", "654321", new DateTime(2008, 5, 2), school },
                    new object[] { participant.Fio.Name, participant.Document.DocumentSeries, participant.Document.DocumentNumber, participant.BirthDay, participant.SchoolRegistration.Id });
            }
        }

        /// <summary>
        /// A current-year graduate (category 1) is registered at his school (not a registration point).
        /// </summary>
        [Test]
        public void ACurrentYearGraduateAddedOnTheCardIsStoredAtHisSchool()
        {
            // Same input as the previous test except category 1; only the stored CategoryID is
            // checked.
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                view.Surname = "Сидорова";
                view.ParticipantName = "Анна";
                view.DocumentTypeSelected = 3;
                view.DocumentSeries = "4501";
                view.DocumentNumber = "654321";
                view.BirthDay = new DateTime(2008, 5, 2);
                view.Sex = Gender.Female;
                view.CitizenshipSelected = 1;
                view.ParticipiantCategorySelected = 1;
                view.EducationFormSelected = 1;
                view.PClass = "11Б";
                view.SchoolsSelected = school;
                Click(view, "btnSave");
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
                Assert.AreEqual(1, ActiveRecordBase<RbdParticipants>.FindAll().Single(x => x.Fio.Surname == "Сидорова").ParticipantCategory.CategoryID);
        }

        [Test]
        public void TheSchoolsParticipantEditedInTheCardIsSavedAndListedAnew()
        {
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                // The card starts on the seeded participant, the only row.
                Assert.AreEqual("Иванов", view.GetSource<RbdParticipants>().Single().Fio.Surname);
                Click(view, "btnEdit");
                view.Surname = "Петров";
                Click(view, "btnSave");

                Assert.AreEqual(ControlMode.View, view.CurrentMode);
                // Single shows the edit replaced the row rather than adding one.
                Assert.AreEqual("Петров", view.GetSource<RbdParticipants>().Single().Fio.Surname);
            });
            CollectionAssert.IsEmpty(messages);
            using (new SessionScope())
            {
                var participant = ActiveRecordBase<RbdParticipants>.FindAll().Single();
                // Fields not edited keep their seeded values.
                Assert.AreEqual(new object[] { "Петров", "Иван", "123456", school },
                    new object[] { participant.Fio.Surname, participant.Fio.Name, participant.Document.DocumentNumber, participant.SchoolRegistration.Id });
            }
        }

        [Test]
        public void AParticipantDeletedOnTheCardLeavesTheListMarkedDeletedAndTheCardShowsTheNext()
        {
            // A second live participant is written through the session's connection before the
            // presenter loads, so the list has two rows.
            using (new SessionScope())
                Exec((FbConnection)ServicesPresenter.SessionFactory.Session.Connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 3, 'Петров', 'Пётр', '123457', 1, 0, 0, '11А', '2008-03-01', 0, 2, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), school);
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                // The delete, answered OK, removes Иванов, as the final check shows.
                Click(view, "btnDelete");

                // The card is left on the remaining participant, Петров, in view mode.
                Assert.AreEqual(new object[] { "Петров", ControlMode.View }, new object[] { view.GetSource<RbdParticipants>().Single().Fio.Surname, view.CurrentMode });
            }, DialogResult.OK);
            Assert.AreEqual(1, messages.Count, string.Join("\n", messages));
            using (new SessionScope())
                Assert.AreEqual(DeleteType.Participants, ActiveRecordBase<RbdParticipants>.FindAll().Single(x => x.Fio.Surname == "Иванов").DeleteType);
        }

        /// <summary>
        /// After the participants' entry date an edit that restores a deleted duplicate asks for the letter and comment
        /// when the restored participant gains an exam (the edited one held it).
        /// </summary>
        [Test]
        public void ARestoredDuplicateGainingAnExamAfterTheEntryDateAsksForTheLetter()
        {
            // Id of the deleted duplicate that the edit below brings back.
            Guid deleted = Guid.NewGuid();
            using (new SessionScope())
            {
                var connection = (FbConnection)ServicesPresenter.SessionFactory.Session.Connection;
                // The active lock date of 2020.01.01 puts the test after the participants' entry
                // date.
                Exec(connection, "INSERT INTO dat_LockDates (LockDateID, ObjectTypeCode, LockDate, IsActive) VALUES (1, 5, '2020.01.01', 1)");
                // No WHERE: at this point the seeded participant is the only row.
                Exec(connection, "UPDATE rbd_Participants SET Gia = 1, GiaAccept = 1");
                // INSERT ... SELECT copies from every participant row, which here gives exactly
                // one exam row, exam 101, for Иванов.
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) SELECT @p0, ParticipantID, 101, CURRENT_TIMESTAMP, 1 FROM rbd_Participants", Guid.NewGuid());
                // The duplicate carries the names and number the edit will enter, and is stored
                // with DeleteType 109.
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, DocumentSeries, Surname, Name, SecondName, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 3, '4500', 'Петров', 'Пётр', 'Петрович', '654321', 1, 1, 1, '11А', '2008-03-01', 0, 2, 109, 1, @p1, CURRENT_TIMESTAMP, 1)", deleted, school);
                // A lock row on exam 101 is tied to the deleted participant.
                Exec(connection, "INSERT INTO rbd_Locks (LockId, LockStatusCode, ObjectTypeCode, ExamGlobalID, ObjectId, CreateDate, REGION) VALUES (@p0, 6, 6, 101, @p1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), deleted);
            }
            var view = (ParticipantsControl)new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null).CurrentView;
            string asked = null;
            // On each idle pass, records and cancels every visible dialog titled "Сохранение
            // изменений". ToArray copies the list first, because setting DialogResult closes a
            // modal form and so changes OpenForms.
            EventHandler cancel = (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Сохранение изменений").ToArray())
                {
                    asked = dialog.Text;
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            // Subscribed just for this test and removed in finally, so later tests keep their own
            // dialog handling.
            Application.Idle += cancel;
            try
            {
                OnForm(view, () =>
                {
                    // Иванов is edited into the deleted duplicate's full name and document number,
                    // which makes the save restore that duplicate.
                    Click(view, "btnEdit");
                    view.Surname = "Петров";
                    view.ParticipantName = "Пётр";
                    view.SecondName = "Петрович";
                    view.DocumentNumber = "654321";
                    Click(view, "btnSave");
                }, DialogResult.Yes);
            }
            finally
            {
                Application.Idle -= cancel;
            }
            // asked is set only if the letter dialog appeared.
            Assert.AreEqual("Сохранение изменений", asked);
        }

        /// <summary>
        /// The card's certificates page (PrnfCertificatePrintMain.FindCertEntites): a certificate reprinted twice is one
        /// row, with its last reprint's typographic number.
        /// </summary>
        [Test]
        public void ACertificateReprintedTwiceIsListedOnceWithItsLastReprint()
        {
            // The certificate has one main print row and two reprint rows, all tied to the seeded
            // participant.
            Guid participant, certificate = Guid.NewGuid();
            using (new SessionScope())
            {
                participant = ActiveRecordBase<RbdParticipants>.FindAll().Single().Id;
                var connection = (FbConnection)ServicesPresenter.SessionFactory.Session.Connection;
                Exec(connection, "INSERT INTO prnf_CertificatePrintMain (CertificatePrintMainID, ParticipantFK, Wave, LicenseNumber, PrintTime, Surname, Name, REGION) VALUES (@p0, @p1, 1, '12-345', '2027.06.05', 'Иванов', 'Иван', 1)", certificate, participant);
                // The second reprint is later and carries number "0002".
                foreach (var reprint in new[] { Tuple.Create("2027.06.10", "0001"), Tuple.Create("2027.06.20", "0002") })
                    Exec(connection, "INSERT INTO prnr_CertificatePrintMinor (CertificatePrintMinorID, MainFK, ParticipantFK, PrintTime, ReasonPrint, ProbableNumber, REGION) VALUES (@p0, @p1, @p2, @p3, 1, @p4, 1)", Guid.NewGuid(), certificate, participant, reprint.Item1, reprint.Item2);
            }

            var certs = RBD.Client.Domain.Consolidation.PrnfCertificatePrintMain.FindCertEntites(participant);

            // One row comes back, with the main row's id and the last reprint's ProbableNumber.
            Assert.AreEqual(new object[] { certificate, "0002" }, new object[] { certs.Single().Id, certs.Single().ProbableNumber });
        }

        /// <summary>
        /// The exchange records of the live participants without a double (FindDtoAllWithoutDuplicate) read the school's
        /// participant.
        /// </summary>
        [Test]
        public void TheLiveParticipantsWithoutADoubleAreReadAsExchangeRecords()
        {
            // The seeded participant is live and has no double, so it is the only exchange record.
            CollectionAssert.AreEqual(new[] { "Иванов" }, RbdParticipants.FindDtoAllWithoutDuplicate().Select(x => x.Surname));
        }

        /// <summary>
        /// The participants of a region's MSU and school (RbdParticipants.FindAll by region, MSU and school) are participants.
        /// </summary>
        [Test]
        public void TheParticipantsOfTheRegionsSchoolAreFoundAsParticipants()
        {
            // The query takes region 1, the fixture's Government and the school, and returns the
            // seeded participant.
            using (new SessionScope())
                CollectionAssert.AreEqual(new[] { "Иванов" }, RbdParticipants.FindAll(1, Government, school).Select(x => x.Fio.Surname));
        }

        /// <summary>
        /// A comment cleared to null removes its property row.
        /// </summary>
        [Test]
        public void ACommentClearedToNullRemovesItsRow()
        {
            // The comment is set in one scope and cleared in the next, so the clear acts on a
            // stored value.
            using (new SessionScope())
                ActiveRecordBase<RbdParticipants>.FindAll().Single().Comment = "Позвонить";
            using (new SessionScope())
            {
                var participant = ActiveRecordBase<RbdParticipants>.FindAll().Single();
                participant.Comment = null;

                // Once cleared, the comment reads back as an empty string, not null.
                Assert.AreEqual(string.Empty, participant.Comment);
            }
            // After the scope ends, no property row remains.
            CollectionAssert.IsEmpty(RbdParticipantProperties.FindAll());
        }

        [Test]
        public void TheGiaFormChosenInItsDropDownOnANewParticipantListsItsExams()
        {
            var presenter = new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null);
            var view = (ParticipantsControl)presenter.CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                var giaForm = (CheckedComboBoxEdit)view.Controls.Find("giaTypeComboBoxEdit", true).Single();
                // Opening the popup gives access to its CheckedListBoxControl, found as the popup
                // window's ActiveControl.
                giaForm.ShowPopup();
                var list = (CheckedListBoxControl)((DevExpress.Utils.Win.IPopupControl)giaForm).PopupWindow.ActiveControl;
                // The item whose EnumDescription value equals (int)Gia.Gia11 is found and checked
                // by its index.
                list.SetItemChecked(list.Items.IndexOf(list.Items.Cast<CheckedListBoxItem>().Single(x => ((EnumDescription)x.Value).Value == (int)Gia.Gia11)), true);
                // The popup is closed before the exams tab is selected and view.Gia is read.
                giaForm.ClosePopup();
                ((XtraTabControl)view.Controls.Find("xtraTabControl1", true).Single()).SelectedTabPage = (XtraTabPage)view.Controls.Find("xtraTabPage3", true).Single();

                Assert.AreEqual(Gia.Gia11, view.Gia);
                // The grid lists only Русский язык, the subject of exam 101, the only exam seeded.
                var exams = (IEnumerable<SubjectExamEntity>)((GridControl)view.Controls.Find("gridControlExams", true).Single()).DataSource;
                CollectionAssert.AreEqual(new[] { "Русский язык" }, exams.Select(x => x.SubjectName));
            });
            CollectionAssert.IsEmpty(messages);
        }
    }
}
