using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using LINQtoCSV;
using NUnit.Framework;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.Import;
using RBD.Client.Forms.Dialogs.MVP.Import;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;
using TORNETOR.Client.Dto;

namespace RBD.Tests.Client.Exchange
{
    /// <summary>
    /// The import wizard as the menu opens it (ImportDialogPresenter with the menu's sender), walked through its own steps
    /// with «Далее» on a fresh local database.
    /// </summary>
    [TestFixture]
    public class ImportWizardTests : CollectDatabase
    {
        private Guid school = Guid.NewGuid();
        private string files, connectionString;

        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (1, 'Русский язык')");
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (5, 1, 1, '2099.05.27', 0, 1)");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName) VALUES (1, 1, 'РФ')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (3, 'Паспорт')");
            Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
            Exec(connection, "INSERT INTO rbdc_SchoolKinds (SchoolKindID, SchoolTypeFK, SchoolKindCode, SchoolKindName) VALUES (1, 1, 1, 'Вид')");
            Exec(connection, "INSERT INTO rbdc_SchoolProperties (SchoolPropertyID, SchoolPropertyCode, SchoolPropertyName) VALUES (1, 1, 'Гос')");
            Exec(connection, "INSERT INTO rbdc_TownTypes (TownTypeID, TownTypeCode, TownTypeName) VALUES (1, 1, 'Город')");
            Exec(connection, "INSERT INTO rbd_Townships (TownshipID, REGION, OCATO, TownshipName) VALUES (1, 1, '45000000', 'Город')");
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, TownshipFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
        }

        /// <summary>The import's own connections (the lockers') go where ActiveRecord goes, as the client's start sets it.</summary>
        [SetUp]
        public void MakeFiles()
        {
            files = Path.Combine(Folder, "import");
            Directory.CreateDirectory(files);
            connectionString = Configurator.CurrentConnectionString;
            Configurator.CurrentConnectionString = FreshLocalDatabase.LocalXmlSettings(Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), Path.Combine(Folder, "LOCALDB.FDB")).Item2;
        }

        [TearDown]
        public void RestoreConnectionString()
        {
            Configurator.CurrentConnectionString = connectionString;
        }

        private ParticipantsDto Participant(string surname, string number)
        {
            return new ParticipantsDto
            {
                DtoID = Guid.NewGuid(), Surname = surname, Name = "Иван", SecondName = "Иванович", DocumentSeries = "4510", DocumentNumber = number, DocumentTypeCode = (int)DocumentTypes.Passport,
                BirthDay = new DateTime(2008, 5, 17), CreateDate = DateTime.Today, UpdateDate = DateTime.Today, Sex = Gender.Male, Gia = Gia.Gia11, GiaAccept = GiaAccept.Both,
                PClass = "11А", SchoolRegistration = school, Study = 1, ParticipantCategory = 1, Citizenship = 1
            };
        }

        /// <summary>
        /// Opens the wizard of the sender as its menu item does, gives step 1 the folder and presses «Далее» until the wizard
        /// closes; the message boxes shown on the way (each noted and closed: it would wait for a click).
        /// </summary>
        private static List<string> Import(ImportSenderType sender, string folder)
        {
            var messages = new List<string>();
            var form = new ImportDialogPresenter(sender, typeof(ImportDialog)).CurrentView;
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            closer.Start();
            try
            {
                form.Show();
                form.Controls.Find("tb_path", true).Single().Text = folder;
                for (int step = 0; step < 10 && form.Visible; step++)
                {
                    var number = form.Controls.Find("lbl_StepNumber", true).Single().Text;
                    ((Button)form.Controls.Find("btn_Next", true).Single()).PerformClick();
                    for (var until = DateTime.Now.AddSeconds(60); form.Visible && form.Controls.Find("lbl_StepNumber", true).Single().Text == number && DateTime.Now < until; )
                        Application.DoEvents();
                }
            }
            finally
            {
                closer.Dispose();
                form.Close();
            }
            return messages;
        }

        private void Write<T>(string name, T[] rows)
        {
            new CsvContext().Write(rows, Path.Combine(files, name), new CsvFileDescription
            {
                TextEncoding = Encoding.GetEncoding(1251), SeparatorChar = '#', FirstLineHasColumnNames = false, EnforceCsvColumnAttribute = true
            });
        }

        [Test]
        public void TheRegionsImportFromTheMsuOpensAtItsFolderStep()
        {
            using (var form = new ImportDialogPresenter(ImportSenderType.Moyo, typeof(ImportDialog)).CurrentView)
            {
                form.Show();
                Assert.AreEqual("Выбор папки для импорта", form.Controls.Find("lbl_StepName", true).Single().Text);
            }
        }

        [Test]
        public void ACsvImportOfTwoParticipantsEndsWithoutErrors()
        {
            var participants = new[] { Participant("Сидоров", "333333"), Participant("Кузнецов", "444444") };
            Write("1_participants.cs_", participants);
            Write("1_participantsexams.cs_", participants.Select(p => new ParticipantsExamsDto { DtoID = Guid.NewGuid(), Participant = p.DtoID, Exam = 5, CreateDate = DateTime.Today, UpdateDate = DateTime.Today }).ToArray());

            var messages = Import(ImportSenderType.CSV, files);

            CollectionAssert.AreEqual(new[] { "Результат импорта: Импорт завершен" }, messages);
            CollectionAssert.AreEquivalent(new[] { "Кузнецов", "Сидоров" }, RbdParticipants.FindAll().Select(p => p.Fio.Surname));
        }
    }
}
