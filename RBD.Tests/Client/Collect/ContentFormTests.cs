/*
 * Tests the data-collection window against the fresh database the base class makes, with the rows
 * that Fill adds here. Each test opens the window through OnContentForm as an MDI child of a
 * throwaway main form inside OnForm. OnForm gathers the texts of any message boxes and handler
 * errors, and most tests assert that this list is empty. Toolbar actions that open a modal dialog
 * are driven by Application.Idle handlers, which act on the visible dialog while the toolbar call
 * waits. Screen then reads the single control left in the content area. The key fields link Fill's
 * rows to the tests that look them up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Forms;
using RBD.Client.Forms.Controls;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;
using DevExpress.XtraEditors;
using RBD.Common.Enums;
using RBD.Client.Forms.Import;
using RBD.Client.Forms.MVP;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// The data-collection window (ContentForm) opened as the main window's menu items open it (an MDI child of
    /// the main window at the item's tab): its trees, the screens their nodes open, the participants' search dialog,
    /// the admin tab, the validator's report, and the cards another card's actions open (a new window at the region
    /// tree's node).
    /// </summary>
    [TestFixture]
    public class ContentFormTests : CollectDatabase
    {
        /// <summary>
        /// Fill writes rows under these keys, and the PPE test finds its station again by its key.
        /// </summary>
        private readonly Guid station = Guid.NewGuid(), pcenter = Guid.NewGuid(), school = Guid.NewGuid();

        /// <summary>
        /// Runs from the base OpenDatabase after the region, MSU 12 and area rows exist, so the
        /// school and the station can refer to Government and Area.
        /// </summary>
        protected override void Fill(FbConnection connection)
        {
            // The PPOI (ППОИ 5) that the station below refers to through PCenterID.
            Exec(connection, "INSERT INTO rbd_PCenters (PCenterID, PCenterCode, PCenterName, CreateDate, REGION) VALUES (@p0, 5, 'ППОИ 5', CURRENT_TIMESTAMP, 1)", pcenter);
            // Dictionary rows that every participant refers to: DocumentTypeCode 1,
            // ParticipantCategoryFK 1, Study 1 and CitizenshipID 1.
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (1, 'Паспорт РФ')");
            Exec(connection, "INSERT INTO rbdc_DocumentTypes (DocumentTypeCode, DocumentTypeName) VALUES (2, 'Свидетельство о рождении')");
            Exec(connection, "INSERT INTO rbdc_ParticipantCategories (CategoryID, CategoryCode, CategoryName) VALUES (1, 1, 'Выпускник')");
            Exec(connection, "INSERT INTO rbdc_Study (Code, Name) VALUES (1, 'Очно')");
            Exec(connection, "INSERT INTO rbdc_Citizenship (CitizenshipID, CitizenshipCode, CitizenshipName, OksmNumber) VALUES (1, 1, 'РФ', '643')");
            // A school type: the search dialog's school section lists it.
            Exec(connection, "INSERT INTO rbdc_SchoolTypes (SchoolTypeID, SchoolTypeCode, SchoolTypeName) VALUES (1, 1, 'Тип')");
            // School 120 under MSU 12 and the area; every participant's SchoolRegistration points
            // to it.
            Exec(connection, "INSERT INTO rbd_Schools (SchoolID, REGION, GovernmentID, SchoolCode, DeleteType, AreaFK, SchoolKindFK, SchoolPropertyFk, TownTypeFK, SchoolName, People11, People9, isVirtualSchool, IsTOM, SchoolFlags, CreateDate) VALUES (@p0, 1, @p1, 120, 0, @p2, 1, 1, 1, 'ОО 120', 0, 0, 0, 0, 0, CURRENT_TIMESTAMP)", school, Government, Area);
            // Two participants named Али share a document number and a birth date but differ in
            // surname. A search for «Оглы» must therefore find one of them, and the
            // name-and-birth-date duplicates leave both out.
            foreach (var surname in new[] { "Иванов", "Оглы" })
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, @p1, 'Али', '123456', 1, 0, 0, '11А', '2008-03-01', 0, 1, 0, 1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), surname, school);
            // Two namesakes born the same day, with other documents (the duplicates by name and birth date).
            foreach (var number in new[] { "111111", "222222" })
                Exec(connection, "INSERT INTO rbd_Participants (ParticipantID, Study, DocumentTypeCode, Surname, Name, DocumentNumber, Sex, Gia, GiaAccept, pClass, BirthDay, LimitPotencial, ParticipantCategoryFK, DeleteType, CitizenshipID, SchoolRegistration, CreateDate, REGION) VALUES (@p0, 1, 1, 'Петров', 'Иван', @p1, 1, 0, 0, '11А', '2008-05-10', 0, 1, 0, 1, @p2, CURRENT_TIMESTAMP, 1)", Guid.NewGuid(), number, school);
            // The essay (TestTypeCode 3, as DatExams.IsOpusExam reads it) and an EGE subject.
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (20, 'Сочинение', 3)");
            // An EGE subject with TestTypeCode 4, so the essay section must leave it out and offer
            // only subject 20.
            Exec(connection, "INSERT INTO dat_Subjects (SubjectCode, SubjectName, TestTypeCode) VALUES (1, 'Русский язык', 4)");
            // Station 1201 in the area, under MSU 12 and PPOI 5; the PPE test builds the card's
            // action list from it.
            Exec(connection, "INSERT INTO rbd_Stations (StationID, AreaID, StationCode, StationName, StationAddress, GovernmentID, PCenterID, DeleteType, IsTOM, VideoControl, ExamForm, StationFlags, CreateDate, REGION) VALUES (@p0, @p1, 1201, 'ППЭ 1201', 'ул. Школьная, 1', @p2, @p3, 0, 0, 0, 1, 0, CURRENT_TIMESTAMP, 1)", station, Area, Government, pcenter);
        }

        /// <summary>
        /// Opens the window on an MDI main window as mainform's menu items do, then runs the steps; the texts of the
        /// message boxes and the errors shown meanwhile.
        /// </summary>
        private static List<string> OnContentForm(ContentFormStartup? startup, Action<ContentForm> steps)
        {
            // The Panel only hosts OnForm's own form. The real window goes to the MDI main form
            // below, and message boxes are answered with the default Cancel.
            return OnForm(new Panel(), () =>
            {
                // The main form is disposed once the steps return, so each test gets a new MDI
                // parent.
                using (var main = new Form { IsMdiContainer = true })
                {
                    main.Show();
                    // The nested initializer sets MdiParent on the view the presenter already
                    // made, before the view is shown.
                    var presenter = new ContentFormPresenter(typeof(ContentForm), startup) { CurrentView = { MdiParent = main } };
                    presenter.CurrentView.Show();
                    // Lets Load and the startup's tree selection run, so that the steps see the
                    // built trees and the first screen.
                    Application.DoEvents();
                    steps((ContentForm)presenter.CurrentView);
                }
            });
        }

        /// <summary>The screen in the window's content area.</summary>
        private static Control Screen(ContentForm form)
        {
            // Null when the content area is empty; throws if it holds more than one control.
            return form.Controls.Find("pContainer", true).Single().Controls.Cast<Control>().SingleOrDefault();
        }

        private static TreeView Tree(ContentForm form, string name)
        {
            return (TreeView)form.Controls.Find(name, true).Single();
        }

        [Test]
        public void TheRegionalDictionariesItemOpensTheWindowWithItsTreeShownAndTheRegionCard()
        {
            var messages = OnContentForm(ContentFormStartup.Region, form =>
            {
                Assert.IsTrue(Tree(form, "regionDictionaryTree").Visible);
                Assert.IsInstanceOf<RegionCardControl>(Screen(form));
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void TheParticipantsSearchItemListsTheParticipantsItsDialogFinds()
        {
            // Runs on each idle while a search dialog is visible. It types the surname into the
            // FIO field and presses «Найти», as the user would.
            EventHandler find = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<ParticipantSearchDialog>().FirstOrDefault(x => x.Visible);
                if (dialog == null) return;
                // tb_Fio is a container; the text goes to its single TextEdit.
                dialog.Controls.Find("tb_Fio", true).Single().Controls.OfType<TextEdit>().Single().Text = "Оглы";
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(x => x.Text == "Найти").PerformClick();
            };
            var messages = OnContentForm(ContentFormStartup.Participants, form =>
            {
                Application.Idle += find;
                try
                {
                    // Opens the modal search dialog, which the idle handler then drives.
                    form.Toolbar.Call(ContentToolbarActions.Search);
                }
                finally
                {
                    // Unhooked before the list is checked, so that no later idle acts on a search
                    // dialog.
                    Application.Idle -= find;
                }
                Application.DoEvents();
                // Of the four participants, only «Оглы» matches the surname typed in.
                CollectionAssert.AreEqual(new[] { "Оглы" }, ((ParticipantsControl)Screen(form)).GetSource<RbdParticipants>().Select(x => x.Fio.Surname));
            });
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>Runs the toolbar's action while the dialog it opens (kept for the next time) gets the step.</summary>
        private static void OnDialog<T>(ContentForm form, ContentToolbarActions action, Action<T> step) where T : Form
        {
            // Binds the base OnDialog to a toolbar action of this window.
            OnDialog(step, () => form.Toolbar.Call(action));
        }

        [Test]
        public void TheParticipantsSearchOpensAgainAndItsCloseBoxKeepsTheFoundList()
        {
            var messages = OnContentForm(ContentFormStartup.Participants, form =>
            {
                // The first opening searches for «Оглы».
                OnDialog<ParticipantSearchDialog>(form, ContentToolbarActions.Search, dialog =>
                {
                    dialog.Controls.Find("tb_Fio", true).Single().Controls.OfType<TextEdit>().Single().Text = "Оглы";
                    dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(x => x.Text == "Найти").PerformClick();
                });
                // The second opening checks that the kept dialog shows again. Closing it by its
                // close box must leave the list from the first search in place.
                OnDialog<ParticipantSearchDialog>(form, ContentToolbarActions.Search, dialog => dialog.Close());
                CollectionAssert.AreEqual(new[] { "Оглы" }, ((ParticipantsControl)Screen(form)).GetSource<RbdParticipants>().Select(x => x.Fio.Surname));
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void TheDuplicatesByNameAndBirthDateAreTheNamesakesBornTheSameDay()
        {
            var messages = OnContentForm(ContentFormStartup.Participants, form =>
            {
                OnDialog<DublicationExDialog>(form, ContentToolbarActions.FindDuplicates, dialog =>
                {
                    // The radio button sits deeper than the dialog's own controls, so it is found
                    // among all descendants.
                    Descendants(dialog).OfType<RadioButton>().Single(x => x.Text == "ФИО и дата рождения").PerformClick();
                    ((Button)dialog.Controls.Find("bt_show", true).Single()).PerformClick();
                });
                // AreEquivalent checks the set of document numbers and not their order: only the
                // two Петров rows, born the same day.
                CollectionAssert.AreEquivalent(new[] { "111111", "222222" }, ((ParticipantsControl)Screen(form)).GetSource<RbdParticipants>().Select(x => x.Document.DocumentNumber));
            });
            CollectionAssert.IsEmpty(messages);
        }

        [Test]
        public void TheParticipantsSearchDialogsEssaySectionOffersTheEssaySubjects()
        {
            // Filled inside the idle handler and checked after the window has closed.
            object[] subjects = null;
            EventHandler essay = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<ParticipantSearchDialog>().FirstOrDefault(x => x.Visible);
                if (dialog == null) return;
                var search = Descendants(dialog).OfType<ParticipantsSearchControl>().Single();
                // «+ Сочинение» adds the essay filter section to the search control.
                Descendants(search).OfType<Button>().Single(x => x.Text == "+ Сочинение").PerformClick();
                var essaySection = Descendants(search).OfType<ParticipantSearchOpusFilter>().Single();
                // The item values of the subjects' combo; subject 1 has TestTypeCode 4, so only 20
                // is expected.
                subjects = ((CheckedComboBoxEdit)essaySection.Controls.Find("cbSubjects", true).Single()).Properties.GetItems().Select(x => x.Value).ToArray();
                // The dialog is kept for the next search: the section goes as its close button takes it away.
                ((Button)essaySection.Controls.Find("bt_Close", true).Single()).PerformClick();
                // Closing the dialog returns control from the toolbar's Search call.
                dialog.Close();
            };
            var messages = OnContentForm(ContentFormStartup.Participants, form =>
            {
                Application.Idle += essay;
                try
                {
                    form.Toolbar.Call(ContentToolbarActions.Search);
                }
                finally
                {
                    Application.Idle -= essay;
                }
            });
            // If the handler threw, subjects stays null and the error reaches messages through
            // ThreadException.
            CollectionAssert.AreEqual(new object[] { 20 }, subjects);
            CollectionAssert.IsEmpty(messages);
        }

        /// <summary>
        /// The essay blanks node's answer-sheet list (ParticipantsBlanksPresenter of TestTypeCode.Opus): only the
        /// essay's two pages are shown.
        /// </summary>
        [Test]
        public void TheEssayBlanksListShowsOnlyTheEssayPages()
        {
            // Built without any window: the list is made only for the essay's TestTypeCode.Opus.
            var presenter = new RBD.Client.Forms.Controls.MVP.ParticipantsBlanksPresenter(typeof(ParticipantsBlanksControl), null, null, TestTypeCode.Opus);
            // Disposed here because no form shows or owns the view.
            using (var view = presenter.CurrentView)
            {
                var pages = (DevExpress.XtraTab.XtraTabControl)view.Controls.Find("xtraTabControl1", true).Single();
                // Hidden pages still count in TabPages, so only those with PageVisible are
                // compared.
                CollectionAssert.AreEqual(new[] { "Бланк регистрации", "Бланки записи" }, pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Where(x => x.PageVisible).Select(x => x.Text));
            }
        }

        [Test]
        public void TheAdminTabListsOnlyItsNodesInRussianEachOpeningItsScreen()
        {
            // The nodes whose screens are checked by type; the other three are only checked by
            // their text and order.
            var screens = new Dictionary<string, Type>
            {
                { "Роли", typeof(RolesViewSborControl) }, { "Восстановление данных", typeof(RestoreDataControl) },
                { "Выбывшие участники", typeof(DropoutParticipantControl) }, { "Аудит", typeof(AuditViewControl) },
                { "Расхождения в данных", typeof(IntegrityViewControl) }
            };
            // Messages are not asserted in this test.
            OnContentForm(ContentFormStartup.Admin, form =>
            {
                var tree = Tree(form, "adminTree");
                // The node texts must match this list in this exact order.
                CollectionAssert.AreEqual(new[] { "Роли", "Восстановление данных", "Удаленные объекты", "Выбывшие участники", "Установка обновления", "Аудит", "Резервные копии локальной БД", "Расхождения в данных" },
                    tree.Nodes.Cast<TreeNode>().Select(x => x.Text));
                foreach (var screen in screens)
                {
                    // Setting SelectedNode acts as the user's click, and DoEvents lets the
                    // selection handler swap the screen.
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(x => x.Text == screen.Key);
                    Application.DoEvents();
                    Assert.IsInstanceOf(screen.Value, Screen(form), screen.Key);
                }
            });
        }

        [Test]
        public void TheValidatorsReportSelectsTheAdminTabsIntegrityView()
        {
            OnContentForm(ContentFormStartup.Admin, form =>
            {
                // Called as the validator's report calls it, with the window already on the admin
                // tab.
                form.ShowAdministrativeTab_ReportValidator();
                Assert.IsInstanceOf<IntegrityViewControl>(Screen(form));
            });
        }

        [Test]
        public void ThePpeCardsMsuAteAndPpoiActionsOpenTheirCardsAtTheRegionTreesNodes()
        {
            // Keys are the names of actions in the card's action list, and each maps to the card
            // type it should open.
            var cards = new Dictionary<string, Type>
            {
                { "Карточка МСУ", typeof(MOYOCardControl) }, { "Карточка АТЕ", typeof(ATECardControl) }, { "Карточка ППОИ", typeof(PPOICardControl) }
            };
            OnContentForm(ContentFormStartup.PPE, form =>
            {
                // The PPE startup shows the ppe tree, with «ППЭ» as its first root node and a card
                // as the screen.
                Assert.AreEqual("ППЭ", Tree(form, "ppeTree").Nodes[0].Text);
                var card = (UserControlBase)Screen(form);
                // The station row from Fill is read through ActiveRecord and wrapped as the entity
                // whose actions the card offers.
                var actions = card.CardCaller.GetActionList(StationsEntity.Create(RbdStations.Find(station)));
                foreach (var action in cards)
                {
                    // Each action opens a new region window; the last ContentForm in OpenForms is
                    // taken as the one just opened.
                    actions[action.Key](card, EventArgs.Empty);
                    Application.DoEvents();
                    var opened = Application.OpenForms.OfType<ContentForm>().Last();
                    Assert.IsInstanceOf(action.Value, Screen(opened), action.Key);
                    // Closed so that, for the next action, the last ContentForm is again the
                    // window it opens.
                    opened.Close();
                }
            });
        }
    }
}
