/*
 * Shows import journal entries in a grid and acts as the view behind IImportJournal. The caller
 * fills the grid through JouralList and reads state back through IsJouralHasSelections and
 * JournalSelections. The check-all and uncheck boxes only raise OnJournalCheckAll; rows are ticked
 * or cleared only when IsAllJournalChecked is set. Delete asks for confirmation before raising
 * OnDelete. Clicking a row's ImportFile cell deserializes its stored content to text and shows it
 * in a NonFormatReport dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace RBD.Client.Forms.Import
{
    using global::RBD.Common.EventArgs;
    using RBD.Client.Common;
    using RBD.Client.Common.Enums;
    using RBD.Client.Domain;
    using RBD.Client.Forms.Dialogs;
    using RBD.Client.Forms.Import.MVP;
    using RBD.Client.Interfaces;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    /// <summary>
    /// Элемент упраления журнала импорта
    /// </summary>
    [SecureAccess(ObjectType = SecureObjectType.Photo, AvailablePermissions = Permissions.Add)]
    public partial class ImportJournalControl : XtraUserControl, IImportJournal
    {
        /// <summary>
        /// Создать новый экземпляр
        /// </summary>
        public ImportJournalControl()
        {
            //Согласно идеологии последних версий VS
            //методы порождения элемента управления, установки его свойств
            //и назначения обработчиков событий разделены
            //
            //На эту структуру возлагаеться ответственность 
            //за порождение элемента управления

            InitializeComponent();
            // RowClick opens a row's stored file content, and CustomRowCellEdit swaps the editor
            // in ImportFile cells that have no content, so both handlers act on the same column.
            gridViewJournal.RowClick += grid_RowClick;
            gridViewJournal.CustomRowCellEdit +=gridViewJournal_CustomRowCellEdit;
        }

        /// <summary>
        /// Установить список элементов журнала импорта
        /// </summary>
        public IList<ImportJournal> JouralList
        {
            // Write-only: the list becomes the grid's data source, replacing whatever was bound
            // before.
            set { gridImportJournal.DataSource = value; }
        }

        /// <summary>
        /// Признак наличия пометки на журнале
        /// </summary>
        public bool IsJouralHasSelections
        {
            get {
                return gridViewJournal.GridHasCheck<ImportJournal>(); }
        }

        /// <summary>
        /// Получить список идентификаторов выделенных элементов журнала
        /// </summary>
        public List<int> JournalSelections
        {
            // Projects each checked row to its Id, so callers get identifiers rather than the
            // journal objects.
            get { return gridViewJournal.GridGetCheck<ImportJournal>().Select(p => p.Id).ToList(); }
        }

        /// <summary>
        /// Признак пометки всех элементов журнала
        /// </summary>
        public bool IsAllJournalChecked
        {
            // Setting true ticks the Choose cell in every row the loop reaches, and false clears
            // them.
            set { GridCheckChange(value); }
        }

        /// <summary>
        /// Событие пометки всех элементов журнала
        /// </summary>
        public event EventHandler<CustomEventArgs<bool>> OnJournalCheckAll;

        /// <summary>
        /// Событие удаления элементов журнала
        /// </summary>
        public event EventHandler OnDelete;

        /// <summary>
        /// Проставить и снять флаги
        /// в таблице
        /// </summary>
        private void GridCheckChange(bool state)
        {
            // The loop index is passed as the row argument, running from 0 up to the view's
            // RowCount.
            for (int rowIndex = 0; rowIndex < gridViewJournal.RowCount; rowIndex++)
            {
                gridViewJournal.SetRowCellValue(rowIndex, gridViewJournal.Columns["Choose"], state);
            }
        }

        /// <summary>
        /// Событие установки флага "выделить все"
        /// </summary>
        private void checkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Only the change to checked raises the event, with true. Unchecking this box raises
            // nothing.
            if (checkSelectAll.Checked)
            {
                if (OnJournalCheckAll != null)
                    OnJournalCheckAll(this, new CustomEventArgs<bool>(true));
            }
        }

        /// <summary>
        /// Событие установки флага "снять выделение"
        /// </summary>
        private void checkUnSelect_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the select-all handler but sends false, so the two boxes together drive a
            // single event.
            if (checkUnSelect.Checked)
            {
                if (OnJournalCheckAll != null)
                    OnJournalCheckAll(this, new CustomEventArgs<bool>(false));
            }
        }

        /// <summary>
        /// Удаление элементов 
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Checked before the confirmation, so OnDelete is never raised when no row is ticked.
            if (!gridViewJournal.GridHasCheck<ImportJournal>())
            {
                XtraMessageBox.Show("Не выбрано ни одного элемента");
            }
            else if (XtraMessageBox.Show("Вы уверены, что хотите удалить эти файлы?", "Подтверждение удаления", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Subscribers receive the button's own EventArgs. No selection data travels with
                // the event.
                if (OnDelete != null)
                    OnDelete(this, e);
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            // gridColumn1 is hidden while the print preview is built and shown again right after,
            // so the preview is produced without it.
            gridColumn1.Visible = false;
            gridImportJournal.ShowPrintPreview();
            gridColumn1.Visible = true;
        }

        void gridViewJournal_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // A row whose ImportFile is null gets a plain RepositoryItem, so its cell does not use
            // the column's usual editor. Rows with content keep the default one.
            ImportJournal rowData = gridViewJournal.GetRow(e.RowHandle) as ImportJournal;
            if (e.Column.FieldName == "ImportFile" && rowData != null && rowData.ImportFile == null)
                e.RepositoryItem = new RepositoryItem();
        }

        void grid_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // RowClickEventArgs carries only the row handle and mouse position, so a hit test at
            // those coordinates finds the column that was clicked.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.X, e.Y);
            if (info.Column != null)
            {
                ImportJournal rowData = view.GetRow(e.RowHandle) as ImportJournal;
                // Only a click on ImportFile with non-null content opens the dialog, the same
                // cells that CustomRowCellEdit leaves alone.
                if (info.Column.FieldName == "ImportFile" && rowData != null && rowData.ImportFile != null)
                {
                    NonFormatReport nonFormateReport = new NonFormatReport();
                    try
                    {
                        // Any exception raised while deserializing or showing the dialog is caught
                        // and shown as an error message box. It is not rethrown.
                        nonFormateReport.MessageReport = Serializer.Deserialize<string>(rowData.ImportFile);
                        nonFormateReport.ShowDialog(this);
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message, "Ошбика", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// The serializer is resolved from the container on every access and is not cached in this
        /// class.
        /// </summary>
        private static ISerializer Serializer
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ISerializer>();
            }
        }
    }//ImportJournalControl
}//namespace RBD.Client.Forms.Import
