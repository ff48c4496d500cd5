/*
 * A modal dialog that looks up participants from a spreadsheet and gives the matching participants
 * to a tree view as an SQL query. ShowParticipant stores the TreeParams and sets Executor to
 * ParticipantExecute, then opens the dialog. The user picks a file, then presses Show or Enter.
 * IsValid checks the path and calls ReadDataIds, which reads the sheet rows and queries the
 * database by document number in batches of 600. Only the database rows equal to a sheet row are
 * kept, and their ids go into ItemsIds. Executor then builds the final query from ItemsIds and
 * assigns it to the view's executor, and the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Client.Forms.FormCommon;
using System.IO;
using System.Linq;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using NHibernate.Transform;
using RBD.Client.Domain;
using LINQtoCSV;
using Aspose.Cells;

namespace RBD.Client.Forms.Controls.SearchControls
{
    public class FindByCSVExDialog : RbdForm
    {
        /// <summary>
        /// The {0} slot takes an extra AND clause placed after the DeleteType = 0 filter. The
        /// column aliases match ParticipantCsvItem properties, so AliasToBean can fill those
        /// objects from the rows.
        /// </summary>
        public const string FindEntityAll_Query  =
            @"SELECT 
                   p.ParticipantID as Id
                  ,p.Surname as LName
                  ,p.Name as FName
                  ,p.SecondName as MName
                  ,p.DocumentSeries as DocumentSeries
                  ,p.DocumentNumber as DocumentNumber
				FROM rbd_Participants p
                WHERE p.DeleteType = 0 {0}";
        TreeParams _view;
        event EventHandler Executor;

        public FindByCSVExDialog()
        {
            InitializeComponent();
            CenterToScreen();
        }
        /// <summary>
        /// Обработка нажатия клавиши Enter
        /// </summary>
        protected override void FormKeyUp(object sender, KeyEventArgs e)
        {
            base.FormKeyUp(sender, e);
            // KeyValue 13 is Enter. It runs the same validation and search as the Show button.
            if (e.KeyValue == 13)
            {
                bt_show_Click(sender, e);
            }
        }

        /// <summary>
        /// This set is rebuilt on every ReadDataIds call, and ParticipantExecute reads it
        /// afterwards.
        /// </summary>
        public HashSet<Guid> ItemsIds {get;set;}
        /// <summary>
        /// Поиск участников по данным из файла
        /// </summary>
        /// <param name="owner">Родительская форма</param>
        /// <param name="view">Параметры дерева для вывода результата</param>
        /// <returns>Результат диалога</returns>
        public DialogResult ShowParticipant(IWin32Window owner, TreeParams view)
        {
            this.Text = "Поиск участников по данным подсистемы апелляции и коррекции";

            _view = view;
            // Assigning with = replaces any earlier handler, so each call has exactly one search
            // action.
            Executor = (a, b) => ParticipantExecute();
            return ShowDialog(owner);
        }

        void ParticipantExecute()
        {
            string query = @"SELECT 
                    p.ParticipantID as X1, 
                    p.Surname as X2,
                    p.Name as X3, 
                    p.SecondName as X4, 
                    baseSchool.SchoolCode as X5 
                FROM rbd_Participants p
                    JOIN rbd_Schools baseSchool ON p.SchoolRegistration = baseSchool.SchoolID 
                    JOIN rbd_Governments g ON g.GovernmentID = baseSchool.GovernmentID 
                WHERE " + (ItemsIds.Count > 0 ? "(" + string.Join(" OR ", Enumerable.Range(0, (ItemsIds.Count + 599) / 600).Select(n => "p.ParticipantID IN (:ids" + n + ")")) + ")" : "1=2");

            SimpleQuery <RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>> QueryDto = new SimpleQuery<RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>>(
                typeof(RbdParticipants),
                QueryLanguage.Sql, query);
            // The ids go 600 to a list (:ids0, :ids1, ...), as ReadDataIds sends its numbers, so no
            // IN list passes the database's limit; with no ids the text has no list to bind.
            Guid[] ids = ItemsIds.ToArray();
            for (int n = 0; n * 600 < ids.Length; n++) QueryDto.SetParameterList("ids" + n, ids.Skip(n * 600).Take(600).ToArray());
            // AliasToBean maps the aliases X1 to X5 onto the tuple's properties of the same names.
            // X5 is the code of the participant's registration school.
            QueryDto.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<Guid, string, string, string, int>)));
            // The query is only handed to the view here; the view runs it.
            _view.Executor.Query = QueryDto;
        }

        private void bt_show_Click(object sender, EventArgs e)
        {
            // If validation fails, the dialog stays open so the user can correct the path.
            if (!IsValid()) return;
            Executor(sender, e);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bt_path_Click(object sender, EventArgs e)
        {
            if (File.Exists(tb_path.Text))
                openFileDialog1.FileName = tb_path.Text;
            if (DialogResult.OK == openFileDialog1.ShowDialog(this))
            {
                tb_path.Text = openFileDialog1.FileName;
            }

        }

        private bool IsValid()
        {
            if (string.IsNullOrEmpty(tb_path.Text))
            { 
                XtraMessageBox.Show("Необходимо указать путь к файлу", "Ошибка");
                return false;
            }
            FileInfo inf = new FileInfo(tb_path.Text);
            if (!inf.Exists)
            {
                XtraMessageBox.Show("Указанный файл не найден", "Ошибка");
                return false;
            }
            if (!ReadDataIds()) return false;
            return true;
        }

        bool ReadDataIds()
        {
            ItemsIds = new HashSet<Guid>();
            // Читаем данные из файла
            List<ParticipantCsvItem> entities = ReadParticipantCsvItems();
            // This happens when the reader failed or the sheet had no data rows. Validation then
            // fails.
            if (entities.Count == 0) return false;
        
            // Получаем id по определенному набору реквизитов
            HashSet<ParticipantCsvItem> hs = new HashSet<ParticipantCsvItem>();
            HashSet<ParticipantCsvItem> h = new HashSet<ParticipantCsvItem>();
            int len = entities.Count;
            int i = 0;
            foreach (ParticipantCsvItem pci in entities)
            {
                i++;
                h.Add(pci);
                // A batch of up to 600 numbers is sent at every 600th row and again at the last
                // row. For example, 1250 rows give queries at rows 600, 1200 and 1250. The HashSet
                // drops duplicate items within a batch, using whatever equality ParticipantCsvItem
                // defines.
                if (i % 600 == 0 || i == len)
                {
                    SimpleQuery<ParticipantCsvItem> simpleQuery = new SimpleQuery<ParticipantCsvItem>(
                        typeof(RbdParticipants),
                        QueryLanguage.Sql, string.Format(FindEntityAll_Query, "and p.DocumentNumber IN (:numbers)"));
                    simpleQuery.SetParameterList("numbers", h.Select(c => c.DocumentNumber).ToArray());
                    simpleQuery.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantCsvItem)));
                    hs.UnionWith(simpleQuery.Execute());
                    h.Clear();
                }
            }

            // The database matched on document number alone. This keeps only the rows that also
            // equal an item read from the file, under ParticipantCsvItem's equality.
            var rec = hs.Where(c => entities.Contains(c));
            ItemsIds.UnionWith(rec.Select(c => c.Id));
        
            return true;
        }

        List<ParticipantCsvItem> ReadParticipantCsvItems()
        {
            List<ParticipantCsvItem> participantsCsvItems = new List<ParticipantCsvItem>();

            try
            {
                // The license is loaded from a relative file name before any workbook is opened.
                // If that throws, the catch below handles it.
                Aspose.Cells.License lic = new License();
                lic.SetLicense("Aspose.Cells.lic");
                
                using (FileStream FS = File.Open(tb_path.Text, FileMode.Open, FileAccess.Read))
                {
                    Workbook wb = new Workbook(FS);
                    
                    Worksheet sheet = wb.Worksheets[0];
                    // Deleting the first column shifts the remaining columns left in the in-memory
                    // workbook. After this, indexes 1 to 5 hold the name and document fields.
                    sheet.Cells.DeleteColumn(0);
                    var cells = sheet.Cells;
                    int rowsCount = sheet.Cells.Rows.Count;
                    for (int i = 0; i <= rowsCount; i++)
                    {
                        // Rows 0 to 7 are skipped; data is read from row 8 on.
                        if (i < 8) continue;
                        participantsCsvItems.Add(new ParticipantCsvItem()
                        {
                            LName = cells[i, 1].StringValue,
                            FName = cells[i, 2].StringValue,
                            MName = cells[i, 3].StringValue,
                            DocumentSeries = cells[i, 4].StringValue,
                            DocumentNumber = cells[i, 5].StringValue
                        });
                    }
                }
            }
            catch (Exception)
            {
                // Every exception shows this same message, whether the file is locked, unreadable
                // or the license failed. The empty list then makes ReadDataIds return false.
                XtraMessageBox.Show("Ошибка чтения из файла. Файл занят.", "Ошибка");
                return new List<ParticipantCsvItem>();
            }
            
            return participantsCsvItems;
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton bt_claer;
        private DevExpress.XtraEditors.SimpleButton bt_show;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit tb_path;
        private System.Windows.Forms.Button bt_path;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// bt_claer has DialogResult Cancel, so it closes the dialog without running the search.
        /// Only bt_show and bt_path have click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.bt_claer = new DevExpress.XtraEditors.SimpleButton();
            this.bt_show = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.tb_path = new DevExpress.XtraEditors.TextEdit();
            this.bt_path = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_path.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.bt_claer);
            this.panelControl3.Controls.Add(this.bt_show);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 72);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(10);
            this.panelControl3.Size = new System.Drawing.Size(484, 46);
            this.panelControl3.TabIndex = 2;
            // 
            // bt_claer
            // 
            this.bt_claer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_claer.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_claer.Location = new System.Drawing.Point(85, 10);
            this.bt_claer.Margin = new System.Windows.Forms.Padding(9);
            this.bt_claer.Name = "bt_claer";
            this.bt_claer.Size = new System.Drawing.Size(75, 26);
            this.bt_claer.TabIndex = 1;
            this.bt_claer.Text = "Отменить";
            // 
            // bt_show
            // 
            this.bt_show.Dock = System.Windows.Forms.DockStyle.Left;
            this.bt_show.Location = new System.Drawing.Point(10, 10);
            this.bt_show.Margin = new System.Windows.Forms.Padding(9);
            this.bt_show.Name = "bt_show";
            this.bt_show.Size = new System.Drawing.Size(75, 26);
            this.bt_show.TabIndex = 0;
            this.bt_show.Text = "Показать";
            this.bt_show.Click += new System.EventHandler(this.bt_show_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.tb_path);
            this.panelControl1.Controls.Add(this.bt_path);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(484, 72);
            this.panelControl1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Укажите путь к файлу:";
            // 
            // tb_path
            // 
            this.tb_path.AllowDrop = true;
            this.tb_path.Location = new System.Drawing.Point(10, 42);
            this.tb_path.Name = "tb_path";
            this.tb_path.Size = new System.Drawing.Size(427, 20);
            this.tb_path.TabIndex = 4;
            // 
            // bt_path
            // 
            this.bt_path.Location = new System.Drawing.Point(443, 42);
            this.bt_path.Name = "bt_path";
            this.bt_path.Size = new System.Drawing.Size(26, 20);
            this.bt_path.TabIndex = 5;
            this.bt_path.Text = "...";
            this.bt_path.UseVisualStyleBackColor = true;
            this.bt_path.Click += new System.EventHandler(this.bt_path_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "*.dat";
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FindByCSVExDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(484, 118);
            this.ControlBox = false;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 156);
            this.MinimumSize = new System.Drawing.Size(500, 156);
            this.Name = "FindByCSVExDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Поиск по CSV";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tb_path.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
