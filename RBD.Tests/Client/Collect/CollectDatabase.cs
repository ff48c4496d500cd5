using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;
using FirebirdSql.Data.FirebirdClient;
using NUnit.Framework;
using RBD.Client.BL;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Interfaces;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Client.Collect
{
    /// <summary>
    /// A fresh local database (make-localdb.sh, through the Firebird server) with one region and its MSU 12 and
    /// area; ActiveRecord started as CastleActiveRecord.Initialize starts it from local.xml (the client's session
    /// holder and ThreadScopeInfo, in whose scope the screens' lists run); the region's key and the local user.
    /// </summary>
    public abstract class CollectDatabase
    {
        protected string Folder;
        protected Guid Region, Government, Area;

        [SetUp]
        public void MakeDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "rbd-collect-" + Guid.NewGuid().ToString("N"));
            Region = Guid.NewGuid(); Government = Guid.NewGuid(); Area = Guid.NewGuid();
            OpenDatabase(Folder);
            var container = WinsdorContainer.GetContainer;
            Assert.IsTrue(container.Resolve<IKeyCode>().Load(new KeyCode(1, Region, null)));
            container.Resolve<IUserPrincipal>().LocalAuthorize();
            container.Resolve<IUserPrincipal>().SetPermissions();
        }

        /// <summary>
        /// Makes the fresh database in the folder (the region, its MSU 12 and area, the rows of Fill) and starts ActiveRecord on
        /// it; its connection string.
        /// </summary>
        protected string OpenDatabase(string folder)
        {
            Directory.CreateDirectory(folder);
            string clientFolder = FreshLocalDatabase.FindClientFolder();
            var settings = FreshLocalDatabase.LocalXmlSettings(Path.Combine(clientFolder, "local.xml"), FreshLocalDatabase.Make(folder));
            using (var connection = new FbConnection(settings.Item2))
            {
                connection.Open();
                Exec(connection, "INSERT INTO rbd_CurrentRegion (ID, REGION, Name) VALUES (@p0, 1, 'Регион')", Region);
                Exec(connection, "INSERT INTO rbd_Areas (AreaID, AreaCode, AreaName, REGION) VALUES (@p0, 1, 'АТЕ', 1)", Area);
                Exec(connection, "INSERT INTO rbd_Governments (GovernmentID, RegionID, GovernmentCode, GovernmentName, LawAddress, ChargeFIO, Phones, Mails, ChargePosition, GType, SpecialistFIO, CreateDate, REGION) VALUES (@p0, @p1, 12, 'МСУ 12', '', '', '', '', '', 1, '', CURRENT_TIMESTAMP, 1)", Government, Region);
                Fill(connection);
            }
            // The holder and scope info local.xml names, as CastleActiveRecord.Initialize reads them.
            settings.Item1.SessionFactoryHolderImplementation = typeof(TELBETEC.Client.Components.NHibernateSessionManager);
            settings.Item1.ThreadScopeInfoImplementation = typeof(ThreadScopeInfo);
            var container = WinsdorContainer.GetContainer;
            SessionFactoryHolderDelegate threadScope = holder => holder.ThreadScopeInfo = container.Resolve<IThreadScopeInfo>();
            ActiveRecordStarter.SessionFactoryHolderCreated += threadScope;
            try
            {
                ActiveRecordStarter.Initialize(settings.Item1, typeof(RbdSchools).Assembly.GetTypes()
                    .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(ActiveRecordBase)) && t.IsDefined(typeof(ActiveRecordAttribute), false))
                    .ToArray());
            }
            finally
            {
                ActiveRecordStarter.SessionFactoryHolderCreated -= threadScope;
            }
            container.Resolve<CacheDictionary>().Clear();
            return settings.Item2;
        }

        [TearDown]
        public void DropDatabase()
        {
            // The client's scope stack is static: its scopes end with this database.
            try
            {
                FreshLocalDatabase.EndClientScopes();
            }
            finally
            {
                FbConnection.ClearAllPools();
                Directory.Delete(Folder, true);
            }
        }

        /// <summary>
        /// The rows a test needs besides the region, its MSU and area.
        /// </summary>
        protected abstract void Fill(FbConnection connection);

        /// <summary>
        /// Shows the screen on a form (its Load builds the list), runs the steps, closes the form; the texts of the
        /// message boxes shown meanwhile (each answered at once with answer: it would wait for a click) and of the errors
        /// the window's handlers raised.
        /// </summary>
        protected static List<string> OnForm(Control view, Action steps, DialogResult answer = DialogResult.Cancel)
        {
            var messages = new List<string>();
            EventHandler closeMessages = (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                {
                    // Mono's message box draws its text (field msgbox_text) instead of holding it in a label.
                    var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    messages.Add(box.Text + ": " + (text != null ? text.GetValue(box) : string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text))));
                    box.DialogResult = answer;
                }
            };
            // An error in a handler of the window (Load builds the list) goes to ThreadException, not to the test.
            System.Threading.ThreadExceptionEventHandler error = (s, e) => messages.Add(e.Exception.ToString());
            Application.Idle += closeMessages;
            Application.ThreadException += error;
            try
            {
                using (var form = new Form())
                {
                form.Controls.Add(view);
                    form.Show();
                    Application.DoEvents();
                    steps();
                }
            }
            catch (Exception e) when (messages.Count > 0)
            {
                throw new AssertionException(string.Join("\n", messages), e);
            }
            finally
            {
                Application.Idle -= closeMessages;
                Application.ThreadException -= error;
            }
            return messages;
        }

        /// <summary>
        /// Clicks the card's button (btnAdd, btnSave…) as the user does.
        /// </summary>
        protected static void Click(Control view, string button)
        {
            ((Button)view.Controls.Find(button, true).Single()).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Goes through every page of the card's tabs as the user clicks their headers, back to the first.
        /// </summary>
        protected static void TurnPages(Control view, string tabs)
        {
            var control = (DevExpress.XtraTab.XtraTabControl)view.Controls.Find(tabs, true).Single();
            for (var page = control.TabPages.Count; page >= 0; page--)
            {
                control.SelectedTabPageIndex = page % control.TabPages.Count;
                Application.DoEvents();
            }
        }

        /// <summary>Shows the page of the card's tabs as a click on its header.</summary>
        protected static void ShowPage(Control view, string tabs, string text)
        {
            var control = (DevExpress.XtraTab.XtraTabControl)view.Controls.Find(tabs, true).Single();
            control.SelectedTabPage = control.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(x => x.Text == text);
            Application.DoEvents();
        }

        protected static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));
        }

        /// <summary>Runs the action while the modal dialog it opens gets the step (once).</summary>
        protected static void OnDialog<T>(Action<T> step, Action action) where T : Form
        {
            var done = false;
            EventHandler idle = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (dialog == null || done) return;
                done = true;
                step(dialog);
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
            Application.DoEvents();
        }

        protected static void Exec(FbConnection connection, string sql, params object[] values)
        {
            using (var command = new FbCommand(sql, connection))
            {
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }
    }
}
