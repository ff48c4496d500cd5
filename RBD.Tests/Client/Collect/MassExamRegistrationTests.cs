using System;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.Controls.ParticipantControls;
using RBD.Client.Forms.Dialogs.MVP;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The mass exam registration (MassExamRegistrationPreseter on MassExamRegistrationDialog, as the participants
    /// screen's group action opens it) for a participant of ГИА-11: the ЕГЭ subjects the dialog lists, and an exam
    /// ticked there registered behind the wait window; a participant added in the school's register lists them too.
    /// </summary>
    [TestFixture]
    [SetCulture("ru-RU")] // the client's (WindowsFormApplicationLauncher): the dialog's dates are read back in it
    public class MassExamRegistrationTests : CollectDatabase
    {
        private readonly Guid participant = Guid.NewGuid(), school = Guid.NewGuid();

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (2, 2, 'Обучающийся')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной период')");
            // ЕГЭ subjects and exams are of test type 4, ГВЭ ones of 5.
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 4)");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (51, 'Русский язык ГВЭ', 5)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (5, 1, 1, '2099.06.01', 4, 0)");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (7, 51, 1, '2099.06.01', 5, 0)");
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            foreach (var type in new[] { "Паспорт РФ", "Свидетельство о рождении", "Паспорт иностранца", "Другой" })
                Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) SELECT COUNT(*) + 1, @p0 FROM rbdc_DocumentTypes", type);
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, DocumentTypeCode, DocumentSeries, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 3, '4500', 'Иванов', 'Иван', '123456', 1, 1, 0, '11А', '2008-03-01', 0, 2, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);

            if (TestContext.CurrentContext.Test.MethodName == nameof(AnExamOnATakenDayWithNoReserveIsSkippedAndTheNextOneRegistered))
            {
                // The participant is registered on mathematics on the Russian exam's day; physics is on another day.
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (2, 'Математика', 4)");
                Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (3, 'Физика', 4)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (11, 2, 1, '2099.06.01', 4, 0)");
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, SubjectCode, WaveCode, ExamDate, TestTypeCode, ExamType) VALUES (13, 3, 1, '2099.06.05', 4, 0)");
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 11, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), participant);
            }
        }

        [Test]
        public void TheDialogListsTheEgeSubjectsForGia11()
        {
            OnDialog(dialog => CollectionAssert.AreEqual(new[] { "Русский язык" },
                Exams(dialog).Rows.Cast<DataGridViewRow>().Select(x => x.Cells[2].Value).ToArray()));
        }

        [Test]
        public void AnExamTickedInTheDialogIsRegistered()
        {
            var messages = OnDialog(dialog =>
            {
                var exams = Exams(dialog);
                // The user ticks the subject: the cell's value is pushed to the grid.
                exams.CurrentCell = exams[0, 0];
                exams[0, 0].Value = true;
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(x => x.Text == "Зарегистрировать").PerformClick();
            });
            Assert.That(messages.Single(), Does.Contain("Регистрация участников завершена"));
            using (new SessionScope())
                Assert.AreEqual(new[] { 5 }, ActiveRecordBase<RbdParticipantsExams>.FindAll().Select(x => x.Exam.ExamGlobalID).ToArray());
        }

        /// <summary>
        /// Two exams ticked, the first on a day the participant already has an exam and with no reserve date: that one
        /// is skipped with a message, the next one is still registered.
        /// </summary>
        [Test]
        public void AnExamOnATakenDayWithNoReserveIsSkippedAndTheNextOneRegistered()
        {
            var messages = OnDialog(dialog =>
            {
                var exams = Exams(dialog);
                foreach (var subject in new[] { "Русский язык", "Физика" })
                {
                    var row = exams.Rows.Cast<DataGridViewRow>().Single(x => Equals(x.Cells[2].Value, subject)).Index;
                    exams.CurrentCell = exams[0, row];
                    exams[0, row].Value = true;
                }
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(x => x.Text == "Зарегистрировать").PerformClick();
            });
            Assert.That(messages.First(), Does.Contain("уже назначен на эту дату"));
            using (new SessionScope())
                CollectionAssert.AreEquivalent(new[] { 11, 13 }, ActiveRecordBase<RbdParticipantsExams>.FindAll().Select(x => x.Exam.ExamGlobalID).ToArray());
        }

        /// <summary>
        /// «Добавить» in the school's participants register (as ContentForm opens it): the new participant's exams page
        /// lists the subjects of its default «Форма ГИА», ГИА-11.
        /// </summary>
        [Test]
        public void ANewParticipantsExamsPageListsTheEgeSubjectsOfItsDefaultForm()
        {
            var view = (ParticipantsControl)new ParticipantsPresenter(typeof(ParticipantsControl), 1, Government, school, null).CurrentView;
            var messages = OnForm(view, () =>
            {
                Click(view, "btnAdd");
                CollectionAssert.AreEqual(new[] { "Русский язык" }, Exams(view).Rows.Cast<DataGridViewRow>().Select(x => x.Cells[2].Value).ToArray());
            });
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// The subjects grid of the exams page (Выбор | Код предмета | Предмет | Этап | Дата экзамена).
        /// </summary>
        private static DataGridView Exams(Control dialog)
        {
            return dialog.Controls.Find("gridControlExams", true).Single().Controls.OfType<DataGridView>().Single();
        }

        private System.Collections.Generic.List<string> OnDialog(Action<MassExamRegistrationDialog> steps)
        {
            var presenter = new MassExamRegistrationPreseter(typeof(MassExamRegistrationDialog), new[] { participant });
            var dialog = (MassExamRegistrationDialog)presenter.CurrentView;
            return OnForm(new Control(), () =>
            {
                dialog.Show();
                Application.DoEvents();
                steps(dialog);
                dialog.Close();
            });
        }
    }
}
