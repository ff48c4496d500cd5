/*
 * Shows a grid of station and exam rows in which the user ticks rows in the Choose column and sets
 * exam technologies, either one cell at a time or for every ticked row at once. The constructor
 * tags four columns with ExamTechnology values. The CustomRowCellEdit handler reads those tags to
 * give each cell a check box or an inert editor, and its check boxes change the bound
 * StationExamAppointEntity objects directly. CustomDrawCell then colours the cells from the same
 * entity flags. SetupForm switches the layout between voice and non-voice exams, and the
 * link-label handlers change every chosen row in DataSource before refreshing the view.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Properties;
using RBD.Common;
using RBD.Common.Enums;
using System.Linq;

namespace RBD.Client.Forms.Controls.Planning.PPEAppointmentControls
{
    public partial class StationAppointConfirmDialog : RbdForm
    {
        public StationAppointConfirmDialog()
        {
            InitializeComponent();
            // These tags are how gridViewStations_CustomRowCellEdit recognises a technology
            // column. A column without an ExamTechnology tag never gets a toggling check box.
            printEvvetiaGridColumn.Tag = ExamTechnology.PrintEvvetia;
            scanInStationGridColumn.Tag = ExamTechnology.ScanInPpe;
            standardGridColumn.Tag = ExamTechnology.Standard;
            voiceGridColumn.Tag = ExamTechnology.Voice;
        }

       /// <summary>
       /// The getter casts with as, so it returns null if the grid was bound to anything other than
       /// a StationExamAppointEntity array.
       /// </summary>
       public StationExamAppointEntity[] DataSource
        {
            get { return this.gridControlStations.DataSource as StationExamAppointEntity[]; }
            set { this.gridControlStations.DataSource = value; }
        }

        /// <summary>
        /// For a voice exam this hides the paper column and its link, shows the voice column and
        /// locks print. The scan column and its link stay as they are.
        /// </summary>
        public void SetupForm(bool isVoiceExam)
        {
            standardTechnologyLinkLabel.Visible = !isVoiceExam;
            printEvvetiaLinkLabel.Visible = !isVoiceExam;

            standardGridColumn.Visible = !isVoiceExam;
            voiceGridColumn.Visible = isVoiceExam;

            // CustomDrawCell and the clear-technologies handler read AllowEdit to tell whether
            // print is in play for the current exam type.
            printEvvetiaGridColumn.OptionsColumn.ReadOnly = isVoiceExam;
            printEvvetiaGridColumn.OptionsColumn.AllowEdit = !isVoiceExam;
        }

        /// <summary>
        /// Графическая часть ячеейки для редактирования технологий
        /// </summary>
        private void gridViewStations_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView gridView = sender as GridView;

            if (gridView == null) 
                return;

            StationExamAppointEntity choosenRow = gridView.GetRow(e.RowHandle) as StationExamAppointEntity;

            if (choosenRow == null)
                return;

            // Technology columns get an editor per row. The two collection columns show an Ok
            // image when their flag is set and an empty item otherwise, and the remaining columns
            // keep the editor set in the designer.
            if (e.Column.Tag is ExamTechnology)
            {
                ExamTechnology technology = (ExamTechnology)e.Column.Tag;

                // The entity decides which technologies each station allows, so columns on the
                // same row can differ.
                if (choosenRow.CanTechnology(technology))
                {
                    // A new check box is built on every call. Its handler captures this row and
                    // row handle and flips the entity property itself instead of reading the
                    // editor's value.
                    RepositoryItemCheckEdit chbox = new RepositoryItemCheckEdit();
                    chbox.CheckedChanged += (s, ee) =>
                                                {
                                                    switch (technology)
                                                    {
                                                        case ExamTechnology.Standard:

                                                            // When paper is turned on, print is cleared. For
                                                            // example, paper=false and print=true becomes
                                                            // paper=true and print=false.
                                                            choosenRow.StandardTechnology = !choosenRow.StandardTechnology;

                                                            if (choosenRow.StandardTechnology)
                                                            {
                                                                choosenRow.PrintEvvetia = false;
                                                            }

                                                            break;

                                                        case ExamTechnology.PrintEvvetia:

                                                            // Paper is cleared whether print was switched on or
                                                            // off, so after this branch paper is always false.
                                                            choosenRow.PrintEvvetia = !choosenRow.PrintEvvetia;

                                                            if (choosenRow.StandardTechnology)
                                                            {
                                                                choosenRow.StandardTechnology = false;
                                                            }

                                                            break;

                                                        case ExamTechnology.ScanInPpe:

                                                            choosenRow.ScanInStation = !choosenRow.ScanInStation;

                                                            break;
                                                    }
                                                    // The refresh redraws the other technology cells of
                                                    // the row, which may have changed as a side effect.
                                                    gridView.RefreshRow(e.RowHandle);
                                                };
                    e.RepositoryItem = chbox;


                }
                else
                {
                    // A plain RepositoryItem shows no check box, so a technology the row does not
                    // allow cannot be toggled.
                    e.RepositoryItem = new RepositoryItem();
                }
            }

            else if (e.Column == sborScanInStationGridColumn)
                e.RepositoryItem = choosenRow.SborScanInStation ? RepositoryItems.GetImage(RbdImages.Ok) : RepositoryItems.Empty;

            else if (e.Column == sborPrintEvvetiaGridColumn)
                e.RepositoryItem = choosenRow.SborPrintEvvetia ? RepositoryItems.GetImage(RbdImages.Ok2) : RepositoryItems.Empty;
        }

        /// <summary>
        /// Закрашивание ячеек, где нельзя выбирать технологии
        /// </summary>
        private void gridViewStations_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {

            // The cell colour depends only on the row's flags, so the colours follow any change
            // once the grid is refreshed.
            StationExamAppointEntity exm = gridViewStations.GetRow(e.RowHandle) as StationExamAppointEntity;

            if (exm != null)
            {
                // Print counts as a technology cell only while it is editable. For a voice exam
                // the print column falls into the grey branch.
                if (
                    (e.Column == standardGridColumn) ||
                    (e.Column == scanInStationGridColumn) ||
                    (e.Column == printEvvetiaGridColumn && printEvvetiaGridColumn.OptionsColumn.AllowEdit))
                {
                    // Red marks a row with none of print, paper or voice set; scanning alone does
                    // not count. For example, a row with only ScanInStation=true is painted red in
                    // these cells.
                    if (!exm.PrintEvvetia && !exm.StandardTechnology && !exm.VoiceTechnology)
                        e.Appearance.BackColor = e.Appearance.BackColor2 = Color.Red;
                }
                else
                    e.Appearance.BackColor = e.Appearance.BackColor2 = Color.LightGray;
            }
        }

        /// <summary>
        /// массовое выделение по чекбоксу 
        /// </summary>
        private void SelectAll(bool choose)
        {
            // Handles 0 to RowCount-1 cover only the rows that pass the auto-filter, so rows
            // hidden by a filter keep their Choose value.
            for (int i = 0; i < gridViewStations.RowCount; i++)
            {
                StationExamAppointEntity row = gridViewStations.GetRow(i) as StationExamAppointEntity;
                if (row != null)
                {
                    row.Choose = choose;
                }
            }
            gridViewStations.RefreshData();
        }

        private void selectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAll(true);
        }

        private void unselectAllLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectAll(false);
        }

        private void clearTechonologiesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike SelectAll, this goes through DataSource, so it reaches every chosen row,
            // including rows hidden by the auto-filter.
            DataSource.Where(x => x.Choose).Do(x =>
                                                   {
                                                       // Print is left alone when its column is locked for
                                                       // a voice exam.
                                                       if (printEvvetiaGridColumn.OptionsColumn.AllowEdit)
                                                           x.PrintEvvetia = false;

                                                       x.ScanInStation = false;
                                                       x.StandardTechnology = false; 
                                                   });

            gridViewStations.RefreshData();
        }

        private void standardTechnologyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Paper excludes both print and scanning for the chosen rows.
            DataSource.Where(x => x.Choose).Do(x =>
                                                   {
                                                       x.StandardTechnology = true;
                                                       x.PrintEvvetia = false;
                                                       x.ScanInStation = false;
                                                   });

            gridViewStations.RefreshData();
        }

        private void printEvvetiaLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Print clears paper but keeps any scanning already set.
            DataSource.Where(x => x.Choose).Do(x =>
                                                   {
                                                       x.PrintEvvetia = true;
                                                       x.StandardTechnology = false;
                                                   });

            gridViewStations.RefreshData();
        }

        private void scanInStationLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Scanning clears paper but keeps print.
            DataSource.Where(x => x.Choose).Do(x =>
                                                   {
                                                       x.ScanInStation = true;
                                                       x.StandardTechnology = false;
                                                   });

            gridViewStations.RefreshData();
        }
    }
}
