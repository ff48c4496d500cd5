using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraTab;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms
{
    /// <summary>
    /// Общие действия с элементами управления карточек и таблиц.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Режим просмотра карточки: поля ввода вложенных элементов становятся только для чтения,
        /// остальные элементы (кнопки, таблицы...) — недоступными; надписи не трогаются.
        /// </summary>
        public static void DisableControls(this Control parent, bool disable)
        {
            DisableControls(parent, disable, c => false);
        }

        /// <summary>
        /// То же, кроме элементов с именами из exclude (они и всё, что в них лежит, остаются как были).
        /// </summary>
        public static void DisableControls(this Control parent, bool disable, params string[] exclude)
        {
            var names = new HashSet<string>(exclude ?? new string[0]);
            DisableControls(parent, disable, c => names.Contains(c.Name));
        }

        /// <summary>
        /// То же, исключения заданы самими элементами.
        /// </summary>
        public static void DisableControls(this Control parent, bool disable, params Control[] exclude)
        {
            var controls = new HashSet<Control>(exclude ?? new Control[0]);
            DisableControls(parent, disable, controls.Contains);
        }

        private static void DisableControls(Control parent, bool disable, Func<Control, bool> isExcluded)
        {
            foreach (Control control in parent.Controls)
            {
                if (isExcluded(control) || control is Label || control is LabelControl)
                {
                    continue;
                }
                var textEdit = control as TextEdit;
                if (textEdit != null)
                {
                    textEdit.Properties.ReadOnly = disable;
                    // Поле, которое дизайнер создал недоступным, в режиме правки становится доступным.
                    if (!disable) textEdit.Enabled = true;
                }
                else if (control is BaseEdit || control is ButtonBase || control is SimpleButton || control.Controls.Count == 0)
                {
                    control.Enabled = !disable;
                }
                else
                {
                    DisableControls(control, disable, isExcluded);
                }
            }
        }

        /// <summary>
        /// Заголовки вкладок пишутся цветом текста самого набора вкладок.
        /// </summary>
        public static void SetForeColors(this XtraTabControl tabControl)
        {
            foreach (XtraTabPage page in tabControl.TabPages)
            {
                page.ForeColor = tabControl.ForeColor;
            }
        }

        /// <summary>
        /// Самый вложенный видимый элемент под точкой экрана; null — под точкой ничего нет.
        /// </summary>
        public static Control GetEditControlAtPoint(this Control parent, Point screenPoint)
        {
            Control found = null;
            var current = parent;
            while (current != null)
            {
                var child = current.GetChildAtPoint(current.PointToClient(screenPoint), GetChildAtPointSkip.Invisible);
                if (child == null)
                {
                    break;
                }
                found = child;
                current = child;
            }
            return found;
        }

        /// <summary>
        /// Ширина полей сводной таблицы по их заголовкам (не уже минимальной ширины поля).
        /// </summary>
        public static void SetWidth(this PivotGridControl grid)
        {
            foreach (var field in grid.Fields)
            {
                var width = TextRenderer.MeasureText(field.Caption ?? string.Empty, grid.Font).Width + 20;
                field.Width = Math.Max(field.MinWidth, width);
            }
        }

        /// <summary>
        /// Отмеченные строки таблицы (признак Choose строки или одноименная колонка).
        /// </summary>
        public static List<T> GridGetCheck<T>(this GridView view) where T : class
        {
            var result = new List<T>();
            for (var i = 0; i < view.RowCount; i++)
            {
                var row = view.GetRow(i) as T;
                if (row != null && IsChecked(view, i, row))
                {
                    result.Add(row);
                }
            }
            return result;
        }

        /// <summary>
        /// Есть ли в таблице отмеченные строки.
        /// </summary>
        public static bool GridHasCheck<T>(this GridView view) where T : class
        {
            return view.GridGetCheck<T>().Count > 0;
        }

        /// <summary>
        /// Отмечает или снимает отметку со всех строк, которые показывает таблица.
        /// </summary>
        public static void GridCheckChange<T>(this GridView view, bool check) where T : class
        {
            for (var i = 0; i < view.RowCount; i++)
            {
                var choose = view.GetRow(i) as IChooseExtension;
                if (choose != null)
                {
                    choose.Choose = check;
                }
                else
                {
                    view.SetRowCellValue(i, "Choose", check);
                }
            }
            view.RefreshData();
        }

        private static bool IsChecked(GridView view, int rowHandle, object row)
        {
            var choose = row as IChooseExtension;
            if (choose != null)
            {
                return choose.Choose;
            }
            return true.Equals(view.GetRowCellValue(rowHandle, "Choose"));
        }

        /// <summary>
        /// Показывает элемент модально в отдельном окне с заголовком caption поверх owner.
        /// </summary>
        public static DialogResult CreateFormByControl(this Control view, string caption, object icon, IWin32Window owner)
        {
            using (var form = new Form())
            {
                form.Text = caption;
                var formIcon = icon as Icon;
                if (formIcon != null)
                {
                    form.Icon = formIcon;
                }
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = view.Size;
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }
    }
}
