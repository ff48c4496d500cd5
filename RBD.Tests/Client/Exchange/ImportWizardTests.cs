/*
 * Drives the client's import wizard, its restore service and the export that produces packages end
 * to end against a freshly filled local database. Fill seeds the dictionary rows and school 120
 * that the tests read; MakeFiles, run before each test, makes an import folder and points
 * Configurator at the fixture's LOCALDB.FDB, and RestoreConnectionString puts the saved string
 * back afterwards. Import opens a wizard, presses «Далее» through its steps while a timer records
 * and closes message boxes, and leaves the compare step's grid rows in the shared compared list.
 * Exchange exports a package from this database as the export dialog does, switches to a second
 * database and imports it twice through ReadPackage; Backup reuses the same export calls to store
 * a backup for the restore service. Much of the state is static client state (DataExtractorBase's
 * data source, wizard settings and folders, the container's key), so each test sets what it reads
 * before acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using FirebirdSql.Data.FirebirdClient;
using LINQtoCSV;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs.Export;
using RBD.Client.Forms.Dialogs.Export.ExportBuilders;
using RBD.Client.Forms.Dialogs.Import;
using RBD.Client.Forms.Dialogs.MVP.Import;
using RBD.Client.Forms.Import;
using RBD.Client.Forms.Import.MVP;
using RBD.Client.Services.Export;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.DataSource.FormatCheckers;
using RBD.Client.Services.Import.DataSource.Helpers;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.Executors.SaveDto.DeletePermanentlyExecute;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.MVP.Presenter;
using RBD.Client.Services.Import.ImportSteps.PreviewDataStep;
using RBD.Client.Services.Restore;
using RBD.Common.Enums;
using RBD.Tests.Client.Collect;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Exchange
{
    /// <summary>
    /// The import wizard as the menu opens it (ImportDialogPresenter with the menu's sender), walked through its own steps
    /// with «Далее» on a fresh local database.
    /// </summary>
    [TestFixture]
    public class ImportWizardTests : CollectDatabase
    {
        /// <summary>
        /// Both ids are drawn once per fixture instance, so every test in it sees the same values;
        /// Fill writes school as school 120, and school121 is inserted only by Exchange.
        /// </summary>
        private Guid school = Guid.NewGuid(), school121 = Guid.NewGuid();
        /// <summary>
        /// Written by Import and read by Exchange after an import; it is rebuilt on every pass of
        /// Import's loop, so afterwards it holds what the grids showed just before the last «Далее»
        /// press.
        /// </summary>
        private readonly List<string> compared = new List<string>();
        /// <summary>
        /// files is the folder the CSV files, packages and backups go to; connectionString keeps
        /// Configurator's value from before MakeFiles so the teardown can restore it.
        /// </summary>
        private string files, connectionString;

        /// <summary>
        /// Seeds the reference rows the wizard's format checks and the export read; the inserts
        /// below refer back to these ids (wave 1, subject 1, exam 5, category 1, citizenship 1,
        /// township 1, address type 2).
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            Exec(connection, "INSERT INTO rbdc_Regions (REGION, RegionName) VALUES (1, 'Регион')");
            Exec(connection, "INSERT INTO dat_Waves (WaveGlobalID, WaveCode, WaveName) VALUES (1, 1, 'Основной')");
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName) VALUES (1, 'Русский язык')");
            // Exam 5 is the exam the CSV participants, the exchanged participant and the station's
            // exam in Exchange all point at, so its id must stay in step with those inserts.
            Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (5, 1, 1, '2099.05.27', 0, 1)");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName) VALUES (1, 1, 'РФ')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            // Document type 3 is the code the participants and expert inserted later use.
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (3, 'Паспорт')");
            Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
            Exec(connection, "INSERT INTO rbdc_SchoolKinds (SchoolKindID, SchoolTypeFK, SchoolKindCode, SchoolKindName) VALUES (1, 1, 1, 'Вид')");
            Exec(connection, "INSERT INTO rbdc_SchoolProperties (SchoolPropertyID, SchoolPropertyCode, SchoolPropertyName) VALUES (1, 1, 'Гос')");
            Exec(connection, "INSERT INTO rbdc_TownTypes (TownTypeID, TownTypeCode, TownTypeName) VALUES (1, 1, 'Город')");
            // Township 1 is referenced by the schools' TownshipFK and by every rbd_Address row
            // these tests insert.
            Exec(connection, "INSERT INTO rbd_Townships (TownshipID, REGION, OCATO, TownshipName) VALUES (1, 1, '45000000', 'Город')");
            // Address type 2 is the one the rbd_SchoolAddress rows use for a school's legal
            // address.
            Exec(connection, "INSERT INTO rbdc_AddressTypes (AddressTypeID, AddressTypeCode, AddressTypeName) VALUES (2, 2, 'Юридический')");
            Exec(connection, "INSERT INTO rbdc_LocalityTypes (LocalityTypeID, LocalityTypeCode, LocalityTypeName, LocalityTypeShName) VALUES (1, 1, 'Город', 'г.')");
            Exec(connection, "INSERT INTO rbdc_StreetTypes (StreetTypeID, StreetTypeCode, StreetTypeName, StreetTypeShName) VALUES (1, 1, 'Улица', 'ул.')");
            Exec(connection, "INSERT INTO rbdc_BuildingTypes (BuildingTypeID, BuildingTypeCode, BuildingTypeName, BuildingTypeShName) VALUES (1, 1, 'Дом', 'д.')");
            // School 120 under the fixture's Government and Area, with kind, property and town
            // type 1 seeded above; school, Government and Area are passed for @p0, @p1 and @p2.
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, TownshipFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
        }

        /// <summary>The import's own connections (the lockers') go where ActiveRecord goes, as the client's start sets it.</summary>
        [SetUp]
        public void MakeFiles()
        {
            // The folder lives under the fixture's Folder, so a package or CSV file left by an
            // earlier test can still be there.
            files = Path.Combine(Folder, "import");
            Directory.CreateDirectory(files);
            // Saved before overwriting so RestoreConnectionString can put back whatever the
            // fixture had set.
            connectionString = Configurator.CurrentConnectionString;
            // LocalXmlSettings is given the client's local.xml and the fixture's database file;
            // its second item becomes the connection string every client call in the test then
            // uses.
            Configurator.CurrentConnectionString = FreshLocalDatabase.LocalXmlSettings(Path.Combine(FreshLocalDatabase.FindClientFolder(), "local.xml"), Path.Combine(Folder, "LOCALDB.FDB")).Item2;
        }

        [TearDown]
        public void RestoreConnectionString()
        {
            // Runs after every test, also after a failed one, so the next test starts from the
            // fixture's own connection string.
            Configurator.CurrentConnectionString = connectionString;
        }

        /// <summary>
        /// Builds a participant for the CSV files: only surname and document number vary, so two
        /// calls with different numbers give two distinct people; SchoolRegistration, Study,
        /// ParticipantCategory and Citizenship point at rows seeded in Fill.
        /// </summary>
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
        /// Opens the wizard of the sender as its menu item does, has firstStep fill step 1 and presses «Далее» until the wizard
        /// closes (at most steps times); the message boxes shown on the way (each noted and closed: it would wait for a click). The rows of schools,
        /// participants and stations of the last step that shows them (the compare step) go to compared.
        /// </summary>
        private List<string> Import(ImportSenderType sender, Action<ImportDialogPresenter> firstStep, int steps = 10)
        {
            // Collects each closed box as "caption: text", the form the tests compare against.
            var messages = new List<string>();
            // Built the way the menu builds it: the sender picks which wizard steps CurrentView
            // walks through.
            var dialog = new ImportDialogPresenter(sender, typeof(ImportDialog));
            var form = dialog.CurrentView;
            // A Windows Forms timer ticks on the UI thread only while messages are pumped, which
            // happens both in the DoEvents loop below and inside a modal message box's own loop;
            // that is what lets it close a box that would otherwise block the test.
            var closer = new Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                // Boxes are found by type name; ToArray takes a snapshot first because closing a
                // form changes Application.OpenForms during the loop.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    // The box's text is read from its private msgbox_text field by reflection, the
                    // caption from Text.
                    messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            // Started before Show so a box raised while the first step is filled is closed too.
            closer.Start();
            try
            {
                // Shown modelessly so control returns here and the loop can press the buttons
                // itself.
                form.Show();
                // firstStep runs after Show, when the step's controls exist, for example to type
                // the folder into tb_path.
                firstStep(dialog);
                // Ends when the wizard closes itself (form.Visible false) or after steps presses;
                // with steps = 1 only the first step's «Далее» is pressed.
                for (int step = 0; step < steps && form.Visible; step++)
                {
                    // Cleared on every pass so rows from earlier steps do not mix with the grids
                    // as they stand before this press.
                    compared.Clear();
                    // Searches all nested controls; a grid whose DataSource is not a list of
                    // ImportEntityGridItem adds nothing, and a row such as Name «МСУ 12», New «1
                    // (1)» on gv_OY becomes "gv_OY МСУ 12: 1 (1)".
                    foreach (var grid in new[] { "gv_OY", "gv_Participants", "gv_Stations" }.SelectMany(name => form.Controls.Find(name, true)).Cast<GridControl>())
                        compared.AddRange((grid.DataSource as IEnumerable<ImportEntityGridItem> ?? new ImportEntityGridItem[0]).Select(row => grid.Name + " " + row.Name + ": " + row.New));
                    // The step label's text is taken before the click so the wait below can tell
                    // when the wizard has moved on.
                    var number = form.Controls.Find("lbl_StepNumber", true).Single().Text;
                    ((Button)form.Controls.Find("btn_Next", true).Single()).PerformClick();
                    // Pumps messages until the step label changes, the form hides or 60 seconds
                    // pass; a step that stays put costs the full 60 seconds and is then pressed
                    // again on the next pass.
                    for (var until = DateTime.Now.AddSeconds(60); form.Visible && form.Controls.Find("lbl_StepNumber", true).Single().Text == number && DateTime.Now < until; )
                        Application.DoEvents();
                }
            }
            finally
            {
                // Runs even if a step throws, so no timer or form outlives the test.
                closer.Dispose();
                form.Close();
            }
            return messages;
        }

        private void Write<T>(string name, T[] rows)
        {
            // Writes with LINQtoCSV in code page 1251, '#' as separator and no header line; only
            // members carrying its CsvColumn attribute are written, in that attribute's order.
            new CsvContext().Write(rows, Path.Combine(files, name), new CsvFileDescription
            {
                TextEncoding = Encoding.GetEncoding(1251), SeparatorChar = '#', FirstLineHasColumnNames = false, EnforceCsvColumnAttribute = true
            });
        }

        [Test]
        public void TheRegionsImportFromTheMsuOpensAtItsFolderStep()
        {
            // The presenter for the MSU sender alone, not shown through the menu; disposing the
            // form ends it.
            using (var form = new ImportDialogPresenter(ImportSenderType.Moyo, typeof(ImportDialog)).CurrentView)
            {
                form.Show();
                // The step name label tells which step is current; Single fails if the form holds
                // no such label or more than one.
                Assert.AreEqual("Выбор папки для импорта", form.Controls.Find("lbl_StepName", true).Single().Text);
            }
        }

        /// <summary>The preview step's «Заблокированные по срокам» column of a tab shows its row's count of objects blocked by date.</summary>
        [TestCase("gv_Participants")]
        [TestCase("gv_Stations")]
        public void ThePreviewsBlockedByDateColumnShowsTheBlockedCount(string name)
        {
            // The preview step control is built on its own, outside any wizard, so only its grid
            // and column setup are tested.
            using (var step = new PreviewDataStep())
            {
                var grid = (GridControl)step.Controls.Find(name, true).Single();
                // One row is bound directly, its blocked count differing from its New count so the
                // wrong column cannot match.
                grid.DataSource = new List<ImportEntityGridItem> { new ImportEntityGridItem { Name = "МСУ 12", New = "1 (1)", BlockedByDate = "0 (0)" } };
                var view = (ColumnView)grid.MainView;
                // The column is found by caption; Single fails if the caption is absent or used
                // twice, and the value is the text the view displays for row 0.
                Assert.AreEqual("0 (0)", view.GetRowCellDisplayText(0, view.Columns.Cast<GridColumn>().Single(c => c.Caption == "Заблокированные по срокам")));
            }
        }

        /// <summary>
        /// The compare step of a correction package (it names the participants to keep) from the region, whose import may not
        /// delete permanently: the participants tab is inactive, as for every correction import.
        /// </summary>
        [Test]
        public void TheCompareStepOfACorrectionImportKeepsItsParticipantsTabInactive()
        {
            // The data source is shared by every step and test, so it is emptied before this one's
            // single participant id is added.
            var source = DataExtractorBase.DataSourceManager.DataSource;
            source.ClearAll();
            // One participant id in ParticipantsIds is what makes this source a correction package
            // here.
            source.ParticipantsIds.Add(new IdentityItem { DtoId = Guid.NewGuid() });
            // The region as sender is the case whose import may not delete permanently.
            DataExtractorBase.WizardSettings.Sender = ImportSenderType.Valnoren;
            // Written with its full namespace because PreviewDataStepPresenter names both a
            // namespace and the class in it.
            var step = new RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter.PreviewDataStepPresenter();

            step.Fill(false);

            // Read through the view's interface, as the presenter's view sets it.
            Assert.IsFalse(((IPreviewDataStep)step.ControlView).IsParticipantsActive);
        }

        /// <summary>
        /// The permanent-delete pass over station worker links (as DeletePermanentlySborAction runs it) removes the link that
        /// the import deletes permanently and leaves the one it only marks deleted.
        /// </summary>
        [Test]
        public void ThePermanentDeletePassRemovesOnlyPermanentlyDeletedStationWorkerLinks()
        {
            // marked gets only IsDeleted and removed only IsDeletedPermanently, so the assertion
            // can tell the two kinds apart.
            Guid marked = Guid.NewGuid(), removed = Guid.NewGuid();
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                // Both links are stored first with random station and worker ids; only their own
                // ids matter to the delete pass.
                foreach (var id in new[] { marked, removed })
                    Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, 1, CURRENT_TIMESTAMP, 1)", id, Guid.NewGuid(), Guid.NewGuid());
            }
            var links = new[] { marked, removed }.Select(id => new ImportEntity<StationWorkerOnStationDto>(new StationWorkerOnStationDto { DtoID = id })).ToList();
            links[0].IsDeleted = true;
            links[1].IsDeletedPermanently = true;

            // Save runs inside the data source manager's transaction, and only the commit after it
            // makes the deletes visible to the fresh connection below.
            DataExtractorBase.DataSourceManager.OpenTransaction(true);
            links.Save(new StationWorkerOnStationDeletePermanentlyExecute());
            DataExtractorBase.DataSourceManager.CommitChanges();

            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                // Where is lazy: the counts run at ToArray below, while the connection is still
                // open inside this using block.
                var left = new[] { marked, removed }.Where(id =>
                {
                    using (var command = new FbCommand("SELECT COUNT(*) FROM rbd_StationWorkerOnStation WHERE StationWorkerOnStationID = @p0", connection))
                    {
                        command.Parameters.AddWithValue("@p0", id);
                        // A link counts as left only if exactly one row with its id remains.
                        return Convert.ToInt32(command.ExecuteScalar()) == 1;
                    }
                });
                // Only the link marked deleted stays; the permanently deleted one is gone.
                CollectionAssert.AreEqual(new[] { marked }, left.ToArray());
            }
        }

        /// <summary>
        /// The re-check of a worker's new specialization (subject 1) finds his stored operator appointment on a GIA-9 exam of
        /// that subject, though no station exam of the import lost its appointments: the worker stays blocked.
        /// </summary>
        [Test]
        public void ANewSpecializationOnTheSubjectOfAStoredOperatorAppointmentStaysBlockedOnReCheck()
        {
            // The worker, station, station exam and station link ids are tied together by the
            // inserts below; the exam appointment row references all four.
            Guid worker = Guid.NewGuid(), station = Guid.NewGuid(), stationExam = Guid.NewGuid(), onStation = Guid.NewGuid();
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                // Exam 6 shares subject 1 with exam 5 but carries a different test type code, so
                // the stored appointment sits on an exam of the same subject.
                Exec(connection, "INSERT INTO dat_Exams (ExamGlobalID, TestTypeCode, WaveCode, ExamDate, ExamType, SubjectCode) VALUES (6, 4, 1, '2099.05.28', 0, 1)");
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1, 'ППЭ 1', 'ул.', @p2, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Area, Government);
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, CreateDate, REGION) VALUES (@p0, 6, @p1, CURRENT_TIMESTAMP, 1)", stationExam, station);
                Exec(connection, "INSERT INTO rbd_StationWorkers (StationWorkerID, Surname, Name, DocumentNumber, BirthYear, SWorkerCategory, DeleteType, CreateDate, REGION) VALUES (@p0, 'Петров', 'Пётр', '1', 1980, 1, 0, CURRENT_TIMESTAMP, 1)", worker);
                // The station link and the exam appointment below both carry position 42, the
                // appointment the re-check has to find.
                Exec(connection, "INSERT INTO rbd_StationWorkerOnStation (StationWorkerOnStationID, StationId, StationWorkerId, WorkerType, SWorkerPositionID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 1, 42, CURRENT_TIMESTAMP, 1)", onStation, station, worker);
                Exec(connection, "INSERT INTO rbd_StationWorkerOnExam (StationWorkerOnExamID, StationWorkerOnStationID, StationWorkerID, SWorkerPositionID, StationID, StationsExamsID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 42, @p3, @p4, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), onStation, worker, station, stationExam);
            }
            var source = DataExtractorBase.DataSourceManager.DataSource;
            // Emptied so the import holds no station exams at all, and nothing of it lost
            // appointments.
            source.ClearAll();
            // The new specialization is for subject 1, the subject of exam 6, and is marked new so
            // the re-check takes it up.
            var specialization = new ImportEntity<StationWorkersSubjectsDto>(new StationWorkersSubjectsDto { DtoID = Guid.NewGuid(), StationWorker = worker, SubjectCode = 1 }) { IsNew = true };
            source.StationWorkersSubjects.Add(specialization);

            // The re-check is static and reads the shared data source filled just above together
            // with the stored rows.
            StationWorkersFormatChecker.ReCheckSpecialization();

            // IsBroken on the specialization is how a blocked worker shows after the re-check.
            Assert.IsTrue(specialization.IsBroken);
        }

        [Test]
        public void ACsvImportOfTwoParticipantsEndsWithoutErrors()
        {
            // Different document numbers keep the two participants distinct.
            var participants = new[] { Participant("Сидоров", "333333"), Participant("Кузнецов", "444444") };
            // The file names follow the fixed names the CSV reader looks for in the folder.
            Write("1_participants.cs_", participants);
            // Each participant gets one exam registration on exam 5, seeded in Fill.
            Write("1_participantsexams.cs_", participants.Select(p => new ParticipantsExamsDto { DtoID = Guid.NewGuid(), Participant = p.DtoID, Exam = 5, CreateDate = DateTime.Today, UpdateDate = DateTime.Today }).ToArray());

            // Step 1 only needs the folder in tb_path; Import presses «Далее» for all later steps.
            var messages = Import(ImportSenderType.CSV, dialog => dialog.CurrentView.Controls.Find("tb_path", true).Single().Text = files);

            // Exactly one box, the import's final result, is expected; any warning or error shown
            // on the way would make the list longer.
            CollectionAssert.AreEqual(new[] { "Результат импорта: Импорт завершен" }, messages);
            // Equivalent, not equal, since the order FindAll returns rows in is not fixed.
            CollectionAssert.AreEquivalent(new[] { "Кузнецов", "Сидоров" }, RbdParticipants.FindAll().Select(p => p.Fio.Surname));
        }

        /// <summary>
        /// A CSV import whose first step's work fails (its executor throws): «Далее» does not go on to the next step; the
        /// error is shown as the wizard shows a step's exception.
        /// </summary>
        [Test]
        public void AStepWhoseWorkFailsDoesNotGoOn()
        {
            // Only a participants file is written; the failing executor fails before any file
            // content matters.
            Write("1_participants.cs_", new[] { Participant("Сидоров", "333333") });

            var messages = Import(ImportSenderType.CSV, dialog =>
            {
                dialog.CurrentView.Controls.Find("tb_path", true).Single().Text = files;
                // The current step's executors are replaced, so «Далее» runs only the executor
                // that throws.
                dialog.wizardControl.View.ActualStep.Executors = new List<IStepExecutor> { new FailingExecutor() };
            }, 1);

            // The message carries the exception's text inside the wizard's standard error wording,
            // and no result box follows.
            CollectionAssert.AreEqual(new[] { "Сообщение об ошибке: Произошла ошибка!\n\nНе удалось прочитать файлы\n\n* Подробное описание ошибки смотрите в лог файле" }, messages);
        }

        /// <summary>
        /// Throws on every Execute call, standing in for a step whose work fails.
        /// </summary>
        private class FailingExecutor : IStepExecutor
        {
            public void Execute()
            {
                throw new InvalidOperationException("Не удалось прочитать файлы");
            }
        }

        [Test]
        public void TheRegionImportsTheMsusPackageOnceThroughItsImportFromTheMsu()
        {
            // The region's database has the MSU's key loaded first so the export to the region
            // knows its sender; the receiver's key below names only the region.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            // Region as receiver, the MSU as exporter, imported through the region's wizard for
            // packages from an MSU.
            Exchange(MainTreeType.Region, MainTreeType.Moyo, ImportSenderType.Moyo, new KeyCode(1, Region, null));
        }

        [Test]
        public void TheMsuImportsTheRegionsPackageOnceThroughItsImportFromTheRegion()
        {
            // The other direction: the MSU imports the region's package, and its key carries MSU
            // 12.
            Exchange(MainTreeType.Moyo, MainTreeType.Region, ImportSenderType.Valnoren, new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" }));
        }

        /// <summary>
        /// «Восстановление данных» of a stored import backup: the collected data of the region's package for MSU 12 (its region,
        /// areas, MSU, school 120 and participant), zipped as the restore reads it. After the participant's surname changed, the
        /// restore brings the backup's rows back, also its MSU without a fax that a package's format check would refuse.
        /// </summary>
        [Test]
        public void TheRestoreOfAnImportBackupBringsItsRowsBack()
        {
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                // Gives the MSU the contact fields the export checks for; these rows are exported
                // but are not what the test asserts.
                Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0, LawAddress = 'ул. Центральная, 1', Phones = '8(495)1234560', Mails = 'msu@example.org'");
                // The region row's contact fields filled for the same export checks.
                Exec(connection, "UPDATE rbd_CurrentRegion SET GEKDFio = 'Соколов Павел Петрович', RCOIEMails = 'rcoi@example.org', GEKEMails = 'gek@example.org', VALNORENPhones = '8(495)1234562', GEKPhones = '8(495)1234563', VALNORENFaxs = '8(495)1234564', GEKFaxs = '8(495)1234565'");
                // The update has no WHERE, so it fills every school, here only school 120.
                Exec(connection, "UPDATE rbd_Schools SET ShortName = 'ОО', LawAddress = 'ул. Школьная, 1', DPosition = 'Директор', FIO = 'Смирнов Сергей Сергеевич', Phones = '8(495)1234567', Mails = 'oo@example.org', ChargeFIO = 'Орлова Ольга Олеговна', ChargePhones = '8(495)1234568', ChargeMails = 'ege@example.org'");
                Guid participant = Guid.NewGuid(), legal = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Address (AddressID, ZipCode, LocalityTypeID, LocalityName, StreetTypeID, StreetName, BuildingTypeID, BuildingNumber, TownshipID, CreateDate, REGION) VALUES (@p0, '123456', 1, 'Город', 1, 'Школьная', 1, '2', 1, CURRENT_TIMESTAMP, 1)", legal);
                Exec(connection, "INSERT INTO rbd_SchoolAddress (SchoolAddressID, SchoolID, AddressID, AddressTypeID, AddressKind, CreateDate, REGION) VALUES (@p0, @p1, @p2, 2, 1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), school, legal);
                // One participant at school 120 registered on exam 5 in the next insert; its
                // surname is what the restore must bring back.
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentSeries, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 3, 'Иванов', 'Иван', '4510', '111111', 1, 1, 1, '11А', '2008-05-17', 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school);
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 5, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), participant);
            }
            // Receiver Moyo, exporter Region: the region's package for the MSU, stored as a
            // backup.
            var backup = Backup(MainTreeType.Moyo, MainTreeType.Region);
            // The stored row changes after the backup is taken, so only the restore can bring the
            // old surname back.
            var changed = RbdParticipants.FindAll().Single();
            changed.Fio.Surname = "Петров";
            changed.SaveAndFlush();
            var messages = new List<string>();
            var service = WinsdorContainer.GetContainer.Resolve<IRestoreDataService>();
            // Every message the restore raises is collected; an empty list means it found nothing
            // to refuse.
            service.Message += (s, e) => messages.Add(e.Argument);

            service.Restore(backup.ID);

            CollectionAssert.IsEmpty(messages);
            // The surname is back and the participant still belongs to school 120.
            Assert.AreEqual(new object[] { "Иванов", school }, RbdParticipants.FindAll().Select(x => new object[] { x.Fio.Surname, x.SchoolRegistration.Id }).Single());
            CollectionAssert.AreEquivalent(new[] { 120 }, RbdSchools.FindAll().Select(x => x.SchoolCode));
        }

        /// <summary>
        /// A backup of the MSU's package for the region (it carries no areas, which the restore deletes) with its station 7: the
        /// station links to no area, so the restore ends with its message and the station stays.
        /// </summary>
        [Test]
        public void TheRestoreOfABackupWhoseStationLinksToNoAreaKeepsTheData()
        {
            // The MSU's key, since this database exports as the MSU.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(new KeyCode(1, Region, new GovernmentKeyDto { DtoID = Government, GovernmentCode = 12, GovernmentName = "МСУ 12" })));
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
                // Schools are removed so the package carries only the station.
                Exec(connection, "DELETE FROM rbd_Schools");
                var address = Guid.NewGuid();
                Exec(connection, "INSERT INTO rbd_Address (AddressID, ZipCode, LocalityTypeID, LocalityName, StreetTypeID, StreetName, BuildingTypeID, BuildingNumber, TownshipID, CreateDate, REGION) VALUES (@p0, '123456', 1, 'Город', 1, 'Школьная', 1, '1', 1, CURRENT_TIMESTAMP, 1)", address);
                // Station 7 under the fixture's Area, with its own address row inserted just
                // above.
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, AddressID, Mails, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', 'ул. Школьная, 1', @p2, 'ppe@example.org', @p3, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), Area, address, Government);
            }
            // Receiver Region, exporter Moyo: the MSU's package for the region.
            var backup = Backup(MainTreeType.Region, MainTreeType.Moyo);
            var messages = new List<string>();
            var service = WinsdorContainer.GetContainer.Resolve<IRestoreDataService>();
            service.Message += (s, e) => messages.Add(e.Argument);

            service.Restore(backup.ID);

            // One message, the restore's refusal, and no other.
            CollectionAssert.AreEqual(new[] { "Невозможно произвести восстановление. Более подробная информация в логе ошибок" }, messages);
            // The station is still the only one and keeps its code.
            Assert.AreEqual(7, RbdStations.FindAll().Single().StationCode);
        }

        /// <summary>
        /// The stored import backup of this database's package for the receiver, as the export dialog drives ExporterData: its
        /// collected data zipped as the restore reads it.
        /// </summary>
        private RbdImportBackup Backup(MainTreeType receiver, MainTreeType exporter)
        {
            // An ExportControl stands in for the export dialog: ExportType sets it up for the
            // receiver and exporter, and its selections feed the exporter.
            var view = new ExportControl();
            view.ExportType(receiver, exporter);
            var export = (ExporterData)ExporterFactory.GetExporter(receiver);
            export.FolderPath = files;
            // For the region as receiver the control's own selection is exported; otherwise the
            // builder's preview list is, the list the export dialog shows.
            export.ExportItems = receiver == MainTreeType.Region ? view.SelectedExportData : ExportBuilderFactory.GetBuilder(exporter, receiver, view.ExportSettings).BuildExportPreview(view.ExportSettings);
            export.ExamIds = view.SelectedExams.ToArray();
            export.ExamDates = view.SelectedExamDates;
            // ExportBegin takes the control as its view and a new BackgroundWorker, and must
            // report one successful result.
            Assert.AreEqual(ExportResult.Succesess, export.ExportBegin(view, new BackgroundWorker()).Single().ExportResult);
            var folder = DataExtractorBase.FolderService;
            // Cleared so the unzip below does not mix with files from an earlier package.
            folder.ClearTempFolder();
            // Single expects exactly one .dat package in the folder; a second one would fail here.
            Assert.IsTrue(DataExtractorBase.Compressor.UnZipFiles(Directory.GetFiles(files, "*.dat").Single(), folder.TempFolderPath));
            var data = Path.Combine(files, "backup");
            // Only the collected Sbor part of the package is re-serialized into the file named
            // backup.
            DataExtractorBase.Serializer.Serialize(data, DataExtractorBase.Serializer.Deserialize<ExportDataEntity>(folder.TempFolderPath + folder.SborDataFileName).Sbor);
            // That file is zipped as backup.zip, the form in which the restore reads a backup.
            DataExtractorBase.Compressor.Compress(new[] { data }, files, "backup.zip");
            // ImportPreviosFile holds the name of the file inside the zip, ImportFile the zip's
            // bytes.
            var backup = new RbdImportBackup { ImportPreviosFile = "backup", ImportFile = File.ReadAllBytes(Path.Combine(files, "backup.zip")) };
            // Saved and flushed so Restore can load it by its ID.
            backup.CreateAndFlush();
            return backup;
        }

        /// <summary>
        /// This database (the exporter's key loaded) holds the MSU's school 121 with a participant and its station 7 (an
        /// auditorium with two places, the participant seated there, an expert) and exports them as the export dialog drives
        /// ExporterData for the receiver (the dialog as its view, its objects all checked); a second fresh database with the same
        /// region, MSU and area and the receiver's key imports the package twice through the sender's import wizard: the first
        /// import shows them new on the compare step and brings them, the second adds nothing (the places come once);
        /// «Журнал импорта» lists both.
        /// </summary>
        private void Exchange(MainTreeType receiver, MainTreeType exporter, ImportSenderType sender, KeyCode receiversKey)
        {
            using (var connection = new FbConnection(Configurator.CurrentConnectionString))
            {
                connection.Open();
                // The MSU is marked not deleted so the export includes it.
                Exec(connection, "UPDATE rbd_Governments SET DeleteType = 0");
                // School 121 is added beside school 120 so the receiver, which holds only 120,
                // gets one new school.
                Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, TownshipFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 121, 0, @p2, 1, 1, 1, 1, 'ОО 121', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school121, Government, Area);
                // No WHERE: both schools get the contact fields the export checks.
                Exec(connection, "UPDATE rbd_Schools SET ShortName = 'ОО', LawAddress = 'ул. Школьная, 1', DPosition = 'Директор', FIO = 'Смирнов Сергей Сергеевич', Phones = '8(495)1234567', Mails = 'oo@example.org', ChargeFIO = 'Орлова Ольга Олеговна', ChargePhones = '8(495)1234568', ChargeMails = 'ege@example.org'");
                Guid participant = Guid.NewGuid(), address = Guid.NewGuid(), station = Guid.NewGuid(), exam = Guid.NewGuid(), auditorium = Guid.NewGuid(), place = Guid.NewGuid(), stationExam = Guid.NewGuid(), examAuditorium = Guid.NewGuid(), onStation = Guid.NewGuid(), expert = Guid.NewGuid();
                // Each school gets its own legal address (type 2) with its own new address row.
                foreach (var owner in new[] { school, school121 })
                {
                    var legal = Guid.NewGuid();
                    Exec(connection, "INSERT INTO rbd_Address (AddressID, ZipCode, LocalityTypeID, LocalityName, StreetTypeID, StreetName, BuildingTypeID, BuildingNumber, TownshipID, CreateDate, REGION) VALUES (@p0, '123456', 1, 'Город', 1, 'Школьная', 1, '2', 1, CURRENT_TIMESTAMP, 1)", legal);
                    Exec(connection, "INSERT INTO rbd_SchoolAddress (SchoolAddressID, SchoolID, AddressID, AddressTypeID, AddressKind, CreateDate, REGION) VALUES (@p0, @p1, @p2, 2, 1, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), owner, legal);
                }
                // The participant belongs to school 121, so it arrives only with that school.
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentSeries, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 3, 'Иванов', 'Иван', '4510', '111111', 1, 1, 1, '11А', '2008-05-17', 0, 1, 0, 1, @p1, CURRENT_TIMESTAMP, 1)", participant, school121);
                // The registration's id is kept in exam because the station seating below refers
                // to it.
                Exec(connection, "INSERT INTO rbd_ParticipantsExams (ParticipantsExamsID, ParticipantID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, 5, CURRENT_TIMESTAMP, 1)", exam, participant);
                Exec(connection, "INSERT INTO rbd_Address (AddressID, ZipCode, LocalityTypeID, LocalityName, StreetTypeID, StreetName, BuildingTypeID, BuildingNumber, TownshipID, CreateDate, REGION) VALUES (@p0, '123456', 1, 'Город', 1, 'Школьная', 1, '1', 1, CURRENT_TIMESTAMP, 1)", address);
                Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, AddressID, Mails, GovernmentID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 7, 'ППЭ 7', 'ул. Школьная, 1', @p2, 'ppe@example.org', @p3, 0, 0, 0, 0, 0, CURRENT_TIMESTAMP, 1)", station, Area, address, Government);
                // The station's auditorium with two places, its exam appointment with the participant seated, and an expert with
                // a subject: the objects whose DTO queries select integer aliases (CAST(x AS INTEGER) as xProperty).
                Exec(connection, "INSERT INTO rbd_Auditoriums (AuditoriumID, StationID, AuditoriumCode, AuditoriumName, RowsCount, ColsCount, DeleteType, ExamForm, VideoControl, OrganizerOrder, LimitPotencial, CreateDate, REGION) VALUES (@p0, @p1, '0101', 'Аудитория 101', 1, 2, 0, 0, 1, 0, 0, CURRENT_TIMESTAMP, 1)", auditorium, station);
                // The two places fill the auditorium's one row of two columns; the first gets the
                // participant.
                Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, PlaceType, IsBad, REGION) VALUES (@p0, @p1, 1, 1, 0, 0, 1)", place, auditorium);
                Exec(connection, "INSERT INTO rbd_Places (PlacesID, AuditoriumID, \"Row\", Col, PlaceType, IsBad, REGION) VALUES (@p0, @p1, 1, 2, 0, 0, 1)", Guid.NewGuid(), auditorium);
                Exec(connection, "INSERT INTO rbd_StationsExams (StationsExamsID, ExamGlobalID, StationID, LockOnStation, CreateDate, REGION) VALUES (@p0, 5, @p1, 0, CURRENT_TIMESTAMP, 1)", stationExam, station);
                // The station exam's auditorium offers both places.
                Exec(connection, "INSERT INTO rbd_StationExamAuditory (StationExamAuditoryID, StationsExamsID, StationID, AuditoriumID, PlacesCount, IsPreparation, CreateDate, REGION) VALUES (@p0, @p1, @p2, @p3, 2, 0, CURRENT_TIMESTAMP, 1)", examAuditorium, stationExam, station, auditorium);
                Exec(connection, "INSERT INTO rbd_ParticipantsExamsOnStation (ParticipantsExamsOnStationID, ParticipantsExamsID, StationsExamsID, ExamGlobalID, CreateDate, REGION) VALUES (@p0, @p1, @p2, 5, CURRENT_TIMESTAMP, 1)", onStation, exam, stationExam);
                // Seats the participant, through its station exam registration, on the first
                // place.
                Exec(connection, "INSERT INTO rbd_ParticipantsExamPStation (PExamPlacesOnStationID, StationExamAuditoryID, StationsExamsID, PlacesID, AuditoriumID, ParticipantsExamsOnStationID, IsManual, REGION) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 1, 1)", Guid.NewGuid(), examAuditorium, stationExam, place, auditorium, onStation);
                Exec(connection, "INSERT INTO rbdc_ExpertCategories (ExpertCategoryID, ExpertCategoryCode, ExpertCategoryName) VALUES (1, 1, 'Ведущий эксперт')");
                // The expert belongs to the MSU and school 121; the next insert gives it subject
                // 1.
                Exec(connection, "INSERT INTO rbd_Experts (ExpertID, ExpertCode, Surname, Name, DocumentSeries, DocumentNumber, DocumentTypeCode, Sex, BirthYear, Positions, ThirdVerifyAcc, InConflictCommission, ExpertCategoryID, GovernmentID, SchoolID, IsDeleted, CreateDate, REGION) VALUES (@p0, 501, 'Петров', 'Пётр', '4511', '222222', 3, 1, 1980, 'Учитель', 1, 0, 1, @p1, @p2, 0, CURRENT_TIMESTAMP, 1)", expert, Government, school121);
                Exec(connection, "INSERT INTO rbd_ExpertsSubjects (ID, SubjectCode, ExpertID, ExpertCategoryID, ThirdVerifyAcc, CheckForm, REGION) VALUES (@p0, 1, @p1, 1, 1, 1, 1)", Guid.NewGuid(), expert);
            }
            var view = new ExportControl();
            view.ExportType(receiver, exporter);
            var export = (ExporterData)ExporterFactory.GetExporter(receiver);
            export.FolderPath = files;
            export.ExportItems = receiver == MainTreeType.Region ? view.SelectedExportData : ExportBuilderFactory.GetBuilder(exporter, receiver, view.ExportSettings).BuildExportPreview(view.ExportSettings);
            export.ExamIds = view.SelectedExams.ToArray();
            export.ExamDates = view.SelectedExamDates;
            Assert.AreEqual(ExportResult.Succesess, export.ExportBegin(view, new BackgroundWorker()).Single().ExportResult);
            // The export writes exactly one .dat package into files.
            var package = Directory.GetFiles(files, "*.dat").Single();

            // Ends the client's scopes before the connection string changes; from here every
            // client call goes to the receiver database.
            FreshLocalDatabase.EndClientScopes();
            // A second database under Folder, with the same region, MSU and area as this one.
            Configurator.CurrentConnectionString = OpenDatabase(Path.Combine(Folder, "receiver"));
            // The receiver's key decides which import the package is accepted under.
            Assert.IsTrue(WinsdorContainer.GetContainer.Resolve<IKeyCode>().Load(receiversKey));
            // The compare step's executor moves the imported files to IMPORTED\<sender> beside the program, dated.
            var imported = Path.Combine(Application.StartupPath, "IMPORTED", sender.ToString(), DateTime.Today.ToString("yyMMdd") + "_" + Path.GetFileName(package));
            // Both imports must end with this result box alone.
            var done = new[] { "Результат импорта: Импорт завершен" };
            // ReadPackage overwrites the stored wizard settings, so the old ones are kept and
            // saved back in the finally block.
            var wizardSettings = DataExtractorBase.WizardSettings.LoadSettings();
            try
            {
                // First import straight from the exported package.
                CollectionAssert.AreEqual(done, Import(sender, dialog => ReadPackage(dialog, package)));
                // One new row per grid, with the MSU's name, the counts the package brings.
                CollectionAssert.AreEquivalent(new[] { "gv_OY МСУ 12: 1 (1)", "gv_Participants МСУ 12: 1 (1)", "gv_Stations МСУ 12: 1 (1)" }, compared);
                // The import moved the package away, to the path imported points at.
                Assert.IsFalse(File.Exists(package));
                // Second import of the same package from its moved copy; it must end the same way
                // while adding nothing.
                CollectionAssert.AreEqual(done, Import(sender, dialog => ReadPackage(dialog, imported)));
            }
            finally
            {
                // The moved file lies beside the program, outside the test folder, so it is
                // removed here even when an assertion failed.
                File.Delete(imported);
                DataExtractorBase.WizardSettings.SaveSettings(wizardSettings);
            }

            // School 120 was already there and 121 came with the package; a duplicate would break
            // the equivalence.
            CollectionAssert.AreEquivalent(new[] { 120, 121 }, RbdSchools.FindAll().Select(x => x.SchoolCode));
            // One participant, still at school 121, after two imports.
            Assert.AreEqual(new object[] { "Иванов", school121 }, RbdParticipants.FindAll().Select(x => new object[] { x.Fio.Surname, x.SchoolRegistration.Id }).Single());
            Assert.AreEqual(7, RbdStations.FindAll().Single().StationCode);
            // Two places, not four: the second import did not add them again.
            Assert.AreEqual(2, RbdcPlaces.FindAll().Length);
            // The journal is read from the grid of «Журнал импорта» as its presenter fills it.
            var journal = (IEnumerable<ImportJournal>)((GridControl)new ImportJournalPresenter(typeof(ImportJournalControl)).CurrentView.Controls.Find("gridImportJournal", true).Single()).DataSource;
            // Ordered by id: the first import names the package's file, the second its moved copy.
            CollectionAssert.AreEqual(new[] { Path.GetFileName(package), Path.GetFileName(imported) }, journal.OrderBy(x => x.Id).Select(x => x.ImportFileName));
            // The first import records the sender, one participant and 2 in YOCount.
            Assert.AreEqual(new object[] { sender, 1, 2 }, new object[] { journal.First().SenderType, journal.First().ParticipantsCount, journal.First().YOCount });
        }

        /// <summary>
        /// Step 1 as it ends when its reader (XmlDataExtractor) takes the package. No key of a test carries the GIA licence of this
        /// build's distribution that the reader's key check asks for, so the package is read here as the reader reads it past that
        /// check: unpacked into the wizard's temporary folder, its key, dictionaries and collected data filled into one source with
        /// the sender's last import. «Импорт планирования» is left unticked and «Переносить импортированные файлы в папку Imported»
        /// ticked; the step's executors run and the wizard shows the next step, as when step 1 completes.
        /// </summary>
        private static void ReadPackage(ImportDialogPresenter dialog, string package)
        {
            // The wizard's temporary folder is where the reader unpacks a package; it is cleared
            // so no earlier package's files remain.
            var folder = DataExtractorBase.FolderService;
            folder.ClearTempFolder();
            Assert.IsTrue(DataExtractorBase.Compressor.UnZipFiles(package, folder.TempFolderPath));
            // A read source for the package file, filled below from the unpacked files as the
            // reader fills it.
            var read = new DeserializedData(new ImportSourceFile(Guid.NewGuid(), new FileInfo(package), SourceType.File), null);
            // The key, dictionaries and collected data each come from their own file in the
            // temporary folder.
            read.Key = DataExtractorBase.Serializer.Deserialize<KeyCode>(folder.TempFolderPath + folder.KeyFileName);
            read.FillDictionaryData(DataExtractorBase.Serializer.Deserialize<ExportDataEntity>(folder.TempFolderPath + folder.DictionaryFileName).Dictionary);
            read.AllowImportDictionaries = true;
            var sbor = DataExtractorBase.Serializer.Deserialize<ExportDataEntity>(folder.TempFolderPath + folder.SborDataFileName);
            read.FillSborData(sbor.Sbor);
            read.Sender = sbor.Sender;
            // The sender's last import date comes from the journal, "---" when it has none yet.
            var last = ImportJournal.GetLastImport(read.Sender);
            read.Sender.SenderLastImportDate = last != null ? last.ImportDate.ToString() : "---";

            var settings = DataExtractorBase.WizardSettings.LoadSettings();
            // Saved to the stored settings, which Exchange restores afterwards.
            settings.DeleteImportedFilesAfterComplete = true;
            DataExtractorBase.WizardSettings.SaveSettings(settings);
            // Planning import is left off for this run.
            DataExtractorBase.WizardSettings.AllowImportPlanning = false;
            DataExtractorBase.MessageManager.OnOffWizardStep(typeof(PlanningSelectExamsStepPresenter), true);
            // The transaction is opened before the source is added, as the import's later steps
            // work inside it.
            DataExtractorBase.DataSourceManager.OpenTransaction(true);
            // The read source goes into the list the later steps take their data from.
            DataExtractorBase.DataSourceManager.DeserializedSources.Add(read);
            var wizard = dialog.wizardControl.View;
            // The executors are read from StepPresenterBase's private _executors field; the
            // current step must be the source selection step, or the cast fails.
            var executors = typeof(StepPresenterBase<IImportSourceSelectorStep>).GetField("_executors", BindingFlags.NonPublic | BindingFlags.Instance);
            ((List<IStepExecutor>)executors.GetValue(wizard.ActualStep)).ForEach(x => x.Execute());
            // The next step is filled before it is shown, as when step 1 completes.
            var next = wizard.GetNextStep();
            next.Fill(false);
            wizard.ShowWizardStep(next);
        }
    }
}
