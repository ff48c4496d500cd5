/*
 * Edits one auditorium group: its name, a written-part auditorium, a preparation auditorium, any
 * number of voice auditoriums and a summary capacity, with a filterable grid of candidate
 * auditoriums below. The form makes no decisions of its own. Each user action (filter change, add,
 * delete, save) is raised as an event, and the handler pushes the new state back through the
 * property setters. Each chosen auditorium is kept in the Tag of its progress bar, so the getters
 * return what the setters last stored. CanChooseAuditorium is asked per row, both to hide the
 * "Выбрать" link and to gate double-click adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.MVP;
using DevExpress.XtraEditors;
using RBD.Client.Forms.Controls.ControlCommon;
using DevExpress.XtraGrid.Views.Grid;

namespace RBD.Client.Forms.Controls.Planning.VoiceAuditoriumAppointments
{
    public partial class AuditoriumBunchEditForm : FormCommon.RbdForm, IAuditoriumBunchEdit
    {
        #region Constructor

        /// <summary>
        /// The design-time captions and capacities set here stay on screen until the property
        /// setters overwrite them.
        /// </summary>
        public AuditoriumBunchEditForm()
        {
            InitializeComponent();
        }

        #endregion

        #region DataBind

        /// <summary>
        /// Заполнение гридконтрола данными.
        /// </summary>
        /// <param name="datasourse">Список данных для заполнения.</param>
        public void DataBind(IEnumerable<StationAuditoriumItem> datasourse)
        {
            // ToArray materializes the sequence once, so the grid binds to a fixed array; a null
            // argument throws here.
            gridControlAuditoriums.DataSource = datasourse.ToArray();
        }

        #endregion

        #region Filter Properties

        public bool ShowBusy
        {
            get
            {
                return showBusyCheckEdit.Checked;
            }
            set
            {
                showBusyCheckEdit.Checked = value;
            }
        }

        public bool ShowLimit
        {
            get
            {
                // Once SetupForLimit has hidden this checkbox, special auditoriums are reported as
                // shown whatever the checkbox holds.
                return showLimitCheckEdit.Visible ? showLimitCheckEdit.Checked : true;
            }
            set
            {
                showLimitCheckEdit.Checked = value;
            }
        }
        /// <summary>
        /// Флаг - показывать обычные аудитории
        /// </summary>
        public bool ShowStandard
        {
            get
            {
                // The checkbox starts hidden, so outside limit mode this is always true; only
                // after SetupForLimit does it follow the checkbox.
                return (showStandardCheckEdit.Visible ? showStandardCheckEdit.Checked : true);
            }
            set
            {
                showStandardCheckEdit.Checked = value;
            }
        }

        #endregion
        
        public string BunchName
        {
            get
            {
                // Trimmed on read, so "  Группа " comes back as "Группа"; the setter stores the
                // text unchanged.
                return bunchNameTextEdit.Text.Trim();
            }
            set
            {
                bunchNameTextEdit.Text = value;
            }
        }

        #region методы

        /// <summary>
        /// Leaves only the name, voice and summary rows: hides the written and preparation rows and
        /// their delete links, and shrinks the header group to 100 pixels. It also swaps the
        /// special-auditorium filter for the standard one, so afterwards ShowLimit returns true and
        /// ShowStandard follows its checkbox.
        /// </summary>
        public void SetupForLimit()
        {
            lb_LabelInfo.Visible = false;
            panelControl1.Visible = false;
            labelControl1.Visible = false;
            panelControl3.Visible = false;
            
            writtenDeleteLinkLabel.Visible = false;
            preparationDeleteLinkLabel.Visible = false;
            groupControl1.Height = 100;
            showLimitCheckEdit.Visible = false;
            showStandardCheckEdit.Visible = true;
        }


        public StationAuditoriumItem WrittenAuditorium
        {
            get
            {
                // Reads back the item SetupProgressBar stored in Tag; null when no written
                // auditorium is set.
                return writtenAuditoriumProgressBarControl.Tag as StationAuditoriumItem;
            }
            set
            {
                SetupProgressBar(writtenAuditoriumProgressBarControl, writtenVolumeLabelControl, value);
                writtenDeleteLinkLabel.Visible = value != null;
            }
        }

        /// <summary>
        /// Shared by the written and preparation rows. It shows the auditorium's code and capacity
        /// and keeps the item in Tag, or, for null, resets the bar to capacity 0 with caption "НЕТ"
        /// and clears Tag.
        /// </summary>
        private void SetupProgressBar(AuditoriumProgressBarControl progress, LabelControl label, StationAuditoriumItem auditorium)
        {
            if (auditorium != null)
            {
                progress.Caption = auditorium.AuditoriumCode;
                progress.Capacity = auditorium.Volume;
                label.Text = auditorium.Volume.ToString();
                progress.Tag = auditorium;
            }
            else
            {
                progress.Capacity = 0;
                progress.Caption = "НЕТ";
                label.Text = "0";
                progress.Tag = null;
            }
        }


        /// <summary>
        /// Write-only. It sets the same bar capacity as SummaryBunchVolume but also updates the
        /// label, which the SummaryBunchVolume setter leaves untouched.
        /// </summary>
        public int SummaryVolume 
        {
            set
            {
                summaryAuditoriumProgressBarControl.Capacity = value;
                summaryVolumeLabelControl.Text = value.ToString();
            }
        }


        public StationAuditoriumItem PreparationAuditorium
        {
            get
            {
                return preparationAuditoriumProgressBarControl.Tag as StationAuditoriumItem;
            }
            set
            {
                SetupProgressBar(preparationAuditoriumProgressBarControl, preparationVolumeLabelControl, value);
                preparationDeleteLinkLabel.Visible = value != null;
            }
        }


        public IEnumerable<StationAuditoriumItem> VoiceAuditoriums
        {
            get
            {
                // Only bars whose Tag holds an item are counted, so the single placeholder bar
                // left for an empty set yields an empty sequence.
                return voicePanelControl.Controls.OfType<AuditoriumProgressBarControl>()
                    .Select(x => x.Tag).OfType<StationAuditoriumItem>();
            }
            set
            {
                // With left docking, the last control in the collection sits leftmost. Descending
                // order therefore shows codes ascending from left to right, e.g. 0003 then 0004.
                // The sequence is enumerated again at the end of the setter.
                var voiceAuditoriums = value.OrderByDescending(x => x.AuditoriumCode).ToArray();
                // Removes surplus bars from the front but keeps at least one for the "НЕТ"
                // placeholder; e.g. three bars and one auditorium removes two.
                while (voicePanelControl.Controls.OfType<AuditoriumProgressBarControl>().Count() > Math.Max(voiceAuditoriums.Length, 1))
                {
                    voicePanelControl.Controls.RemoveAt(0);
                }

                // Missing bars are appended and get the same double-click handler as the designer
                // bars, so double-clicking any voice bar requests its deletion.
                while (voicePanelControl.Controls.OfType<AuditoriumProgressBarControl>().Count() < voiceAuditoriums.Length)
                {
                    AuditoriumProgressBarControl audBar = new AuditoriumProgressBarControl
                    {
                        Capacity = 0,
                        Dock = DockStyle.Left
                    };

                    voicePanelControl.Controls.Add(audBar);
                    audBar.DoubleClick += auditoriumProgressBarControl2_DoubleClick;
                }
                var progressBars = voicePanelControl.Controls.OfType<AuditoriumProgressBarControl>().ToList();
                if (voiceAuditoriums.Any())
                {
                    // Bars and auditoriums are paired by index; after the two loops their counts
                    // match for a non-empty set. For example, 0003 (8) and 0004 (8) give the label
                    // 16.
                    for (int i = 0; i < voiceAuditoriums.Count(); i++)
                    {
                        progressBars[i].Capacity = voiceAuditoriums[i].Volume;
                        progressBars[i].Caption = voiceAuditoriums[i].AuditoriumCode;
                        progressBars[i].Tag = voiceAuditoriums[i];
                    }
                    voiceVolumeLabelControl.Text = voiceAuditoriums.Sum(x => x.Volume).ToString();
                }
                else
                {
                    // With an empty set, the one remaining bar becomes the placeholder, and its
                    // Tag is cleared so the getter returns nothing.
                    var audBar = voicePanelControl.Controls.OfType<AuditoriumProgressBarControl>().First();
                    audBar.Capacity = 0;
                    audBar.Caption = "НЕТ";
                    voiceVolumeLabelControl.Text = "0";
                    audBar.Tag = null;
                }

                voiceDeleteLinkLabel.Visible = value.Any();
            }
        }

        public int SummaryBunchVolume
        {
            get
            {
                return summaryAuditoriumProgressBarControl.Capacity;
            }
            set
            {
                summaryAuditoriumProgressBarControl.Capacity = value;
            }
        }


        #endregion

        #region IAuditoriumBunchEdit

        /// <summary>
        /// Carries no data; ShowBusy, ShowLimit and ShowStandard hold the current filter state when
        /// it fires.
        /// </summary>
        public event EventHandler OnAuditoriumFilterChanged;
        private void showBusyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (OnAuditoriumFilterChanged != null)
                OnAuditoriumFilterChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// срабатывает, когда меняется состояние чекбокса признака "показывать спецаудитории"
        /// </summary>
        private void showLimitCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (OnAuditoriumFilterChanged != null)
                OnAuditoriumFilterChanged(this, EventArgs.Empty);
        }


        public event EventHandler OnDeleteWritten;
        public event EventHandler OnDeletePreparation;
        /// <summary>
        /// Unlike the written and preparation deletions, this passes the item, because several
        /// voice auditoriums can be set at once.
        /// </summary>
        public event Action<StationAuditoriumItem> OnDeleteVoice;
        public event Action<StationAuditoriumItem> OnAddAuditorium;
        public event EventHandler OnSave;

        private void writtenDeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnDeleteWritten != null)
                OnDeleteWritten(this, EventArgs.Empty);
        }

        private void preparationDeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnDeletePreparation != null)
                OnDeletePreparation(this, EventArgs.Empty);
        }

        private void voiceDeleteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A single voice auditorium is deleted at once. With more than one, a menu of their
            // codes in ascending order opens at the mouse so the user picks one. VoiceAuditoriums
            // re-runs its query on each access.
            if(VoiceAuditoriums.Count()==1)
            {
                if (OnDeleteVoice != null)
                    OnDeleteVoice(VoiceAuditoriums.First());
            }
            else
            {
                // Cleared first so entries from an earlier click, and the designer's items, do not
                // accumulate.
                contextMenuStrip1.Items.Clear();
                foreach (var audit in VoiceAuditoriums.OrderBy(x=>x.AuditoriumCode))
                {
                    var menuOption = new ToolStripMenuItem
                                         {
                                             Text = audit.AuditoriumCode
                                         };
                    // A per-iteration copy, so each menu handler captures its own auditorium and
                    // not the loop variable.
                    var auditorium = audit;
                    menuOption.Click += (s, a) =>
                                        	{
                                        		if (OnDeleteVoice != null)
                                        			OnDeleteVoice(auditorium);
                                        	};
                    contextMenuStrip1.Items.Add(menuOption);
                }
                contextMenuStrip1.Show(Control.MousePosition);
            }
        }

        public StationAuditoriumItem SelectedAuditorium
        {
            get 
            { 
                return gridViewAuditoriums.GetFocusedRow() as StationAuditoriumItem;
            }
        }

        /// <summary>
        /// Adds the focused row's item; nothing happens when no handler is attached or no row is
        /// focused.
        /// </summary>
        private void repositoryItemHyperLinkEdit1_Click(object sender, EventArgs e)
        {
            if (OnAddAuditorium != null && SelectedAuditorium != null)
            {
                OnAddAuditorium(SelectedAuditorium);
            }
        }

        /// <summary>
        /// Runs for each row's cells. When a CanChooseAuditorium handler refuses a row, its action
        /// cell gets a plain RepositoryItem instead of the hyperlink, so no "Выбрать" link appears
        /// there. With no handler attached, every row keeps the link.
        /// </summary>
        private void gridViewAuditoriums_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            StationAuditoriumItem sitem = gridViewAuditoriums.GetRow(e.RowHandle) as StationAuditoriumItem;
            if (sitem != null)
            {
                if (e.Column == addActionGridColumn)
                {
                    if (CanChooseAuditorium != null)
                    {
                        AuditoriumChooseEventArgs args = new AuditoriumChooseEventArgs(sitem);
                        CanChooseAuditorium(this, args);
                        if (!args.CanChoose)
                        {
                            e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
                        }
                    }
                }
            }
        }

        public event EventHandler<AuditoriumChooseEventArgs> CanChooseAuditorium;

        private void gridViewAuditoriums_RowClick(object sender, RowClickEventArgs e)
        {
            // Only a double click adds. Unlike the link, nothing is added when no
            // CanChooseAuditorium handler is attached, since CanChoose is checked only inside that
            // branch.
            if (e.Clicks == 2)
            {
                StationAuditoriumItem sitem = gridViewAuditoriums.GetRow(e.RowHandle) as StationAuditoriumItem;
                if (sitem != null)
                {
                    if (CanChooseAuditorium != null)
                    {
                        AuditoriumChooseEventArgs args = new AuditoriumChooseEventArgs(sitem);
                        CanChooseAuditorium(this, args);
                        if (args.CanChoose)
                        {
                            if (OnAddAuditorium != null)
                            {
                                OnAddAuditorium(sitem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a filled bar acts like its delete link; on the "НЕТ" placeholder nothing
        /// is raised.
        /// </summary>
        private void writtenAuditoriumProgressBarControl_DoubleClick(object sender, EventArgs e)
        {
            if (WrittenAuditorium != null)
            {
                if (OnDeleteWritten != null)
                {
                    OnDeleteWritten(this, EventArgs.Empty);
                }
            }
        }

        private void preparationAuditoriumProgressBarControl_DoubleClick(object sender, EventArgs e)
        {
            if (PreparationAuditorium != null)
            {
                if (OnDeletePreparation != null)
                {
                    OnDeletePreparation(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Shared by every voice bar, from the designer or created at runtime. There is no null
        /// check, so double-clicking the placeholder passes null to OnDeleteVoice.
        /// </summary>
        private void auditoriumProgressBarControl2_DoubleClick(object sender, EventArgs e)
        {
            AuditoriumProgressBarControl audBar = (AuditoriumProgressBarControl)sender;
            StationAuditoriumItem auditoriumItem = audBar.Tag as StationAuditoriumItem;
            if (OnDeleteVoice != null)
            {
                OnDeleteVoice(auditoriumItem);
            }
        }

        private void bt_Save_Click(object sender, EventArgs e)
        {
            // Only raises OnSave; the handler reads BunchName and the auditorium properties. The
            // Close button closes through its DialogResult instead.
            if (OnSave != null) OnSave(this, EventArgs.Empty);
        }

        /// <summary>
        /// срабатывает, когда меняется состояние чекбокса признака "показывать обычные аудитории"
        /// </summary>
        private void showStandardCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (OnAuditoriumFilterChanged != null)
                OnAuditoriumFilterChanged(this, EventArgs.Empty);
        }

        #endregion

    }
}
