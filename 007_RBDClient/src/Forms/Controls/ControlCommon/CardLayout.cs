/*
 * Builds a reference card screen inside a given UserControl: a read-only grid on top of a
 * horizontal split, and below it the card's button strip over a tab control. Field places label
 * and editor pairs row by row on the current page, and AddPage moves later fields to a new tab
 * with row counting restarted. Callers create columns with Column, pass them to the constructor,
 * then add fields in display order.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace RBD.Client.Forms.Controls.ControlCommon
{
    /// <summary>
    /// Раскладка простой карточки справочника (как у карточки МСУ): сверху таблица записей,
    /// снизу кнопки карточки и вкладка с полями записи (подпись слева, поле справа).
    /// </summary>
    internal class CardLayout
    {
        private const int LabelWidth = 190;
        private const int RowHeight = 26;
        /// <summary>
        /// This counts the fields already placed on the current page and sets the next row's top
        /// and tab index.
        /// </summary>
        private int _rows;

        public CardLayout(UserControl owner, string pageText, params GridColumn[] columns)
        {
            View = new GridView { Name = "gridView1" };
            Grid = new GridControl { Name = "gridControl1", Dock = DockStyle.Fill, MainView = View };
            Grid.ViewCollection.Add(View);
            View.OptionsBehavior.Editable = false;
            for (var i = 0; i < columns.Length; i++)
            {
                columns[i].Visible = true;
                // Columns are shown in the order they were passed.
                columns[i].VisibleIndex = i;
            }
            View.Columns.AddRange(columns);

            Buttons = new CardButtonsControl { Name = "cardButtonsControl1", Dock = DockStyle.Top };
            Page = new XtraTabPage { Name = "xtraTabPage1", Text = pageText };
            Tabs = new XtraTabControl { Name = "xtraTabControl1", Dock = DockStyle.Fill };
            Tabs.TabPages.Add(Page);

            var split = new SplitContainer
            {
                Name = "splitContainer1",
                Dock = DockStyle.Fill,
                Orientation = Orientation.Horizontal,
                FixedPanel = FixedPanel.Panel2
            };
            split.Panel1.Controls.Add(Grid);
            // Tabs fill the panel and are added before the top-docked buttons, so the buttons take
            // their strip first and the tabs fill the space below them.
            split.Panel2.Controls.Add(Tabs);
            split.Panel2.Controls.Add(Buttons);
            owner.Controls.Add(split);
            owner.Size = new Size(800, 504);
            // This is set after the owner is given its size, so the docked container already has
            // room for a 260-pixel top panel.
            split.SplitterDistance = 260;
        }

        public GridControl Grid { get; private set; }

        public GridView View { get; private set; }

        public CardButtonsControl Buttons { get; private set; }

        public XtraTabControl Tabs { get; private set; }

        public XtraTabPage Page { get; private set; }

        /// <summary>
        /// Колонка таблицы (только для чтения)
        /// </summary>
        public static GridColumn Column(string caption, string fieldName)
        {
            var column = new GridColumn { Caption = caption, FieldName = fieldName, Name = "col" + fieldName };
            // Cells stay read-only even if the view is made editable.
            column.OptionsColumn.AllowEdit = false;
            return column;
        }

        /// <summary>
        /// Новая вкладка; следующие поля ложатся на нее
        /// </summary>
        public XtraTabPage AddPage(string name, string text)
        {
            Page = new XtraTabPage { Name = name, Text = text };
            Tabs.TabPages.Add(Page);
            // Restarting at zero puts the new page's first field back at top 10.
            _rows = 0;
            return Page;
        }

        /// <summary>
        /// Следующая строка вкладки: подпись и поле
        /// </summary>
        public T Field<T>(string label, T editor, int width) where T : Control
        {
            // For example, the third field on a page (_rows = 2) goes to top 10 + 2 × 26 = 66; its
            // label spans x 6 to 196 and the editor starts at x 202.
            var top = 10 + _rows * RowHeight;
            Page.Controls.Add(new Label
            {
                Text = label,
                AutoSize = false,
                TextAlign = ContentAlignment.MiddleRight,
                Font = new Font(Control.DefaultFont, FontStyle.Bold),
                Location = new Point(6, top),
                Size = new Size(LabelWidth, 20)
            });
            editor.Location = new Point(LabelWidth + 12, top);
            editor.Width = width;
            // Tab order follows the row order on the page.
            editor.TabIndex = _rows;
            Page.Controls.Add(editor);
            _rows++;
            return editor;
        }
    }
}
