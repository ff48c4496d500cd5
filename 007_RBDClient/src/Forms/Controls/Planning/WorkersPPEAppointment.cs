/*
 * Lets the user choose a worker position and filters, then assign workers, shown in a tree, to
 * stations, shown in a checkable grid. The constructor fills the ordering radio group and the
 * position combo. Load subscribes the filter events to ExamFilter. Any filter change calls
 * ParameterChanged, which disables appointing and covers the worker tree until a new search runs
 * through OnSearch. The Workers setter records the latest list in _workers and builds the tree on
 * a background thread. SetDataSource applies the result on the UI thread only if that list is
 * still the latest, so a slower, older search cannot overwrite a newer one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;

using RBD.Client.MVP;
using RBD.Client.Common;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.Planning.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common.Attributes;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.Stations;
using System.Windows.Input;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Controls.Planning
{
    [GiaControl(typeof(WorkersPPEAppointmentGia))]
    public partial class WorkersPPEAppointment
        : UserControlPlanning, IWorkersPPEAppointment
    {
        public WorkersPPEAppointment()
            : base()
        {
            InitializeComponent();

            this.Text = "Назначение работников ППЭ";
            treeList1.ColumnPanelRowHeight = 35;

            // SetDataSource casts rg_selectedType.SelectedIndex back to WorkerTypeOrder, so the
            // order of the items added here is what maps each radio index to an ordering.
            var types = EnumExtensions.ToEnumList(typeof(WorkerTypeOrder));

            rg_selectedType.Properties.Items.Clear();
            foreach (var item in types)
            {
                var radioItem = new DevExpress.XtraEditors.Controls.RadioGroupItem(item.Value, item.Description);
                rg_selectedType.Properties.Items.Add(radioItem);
            }
            // Index 0 is the default ordering, and ExamFilter_OnClear restores it.
            rg_selectedType.SelectedIndex = 0;

            // Every position except LabChief and IndividualConsultant is offered.
            // CurrentWorkerPositionCode yields a value only when the chosen EditValue is a defined
            // WorkerPositionCode.
            var poss = RbdcDictionary<RbdcSWorkerPositions>.FindNameEntityAll(x => (x.SWorkerPositionCode != (int)WorkerPositionCode.LabChief)
                                                                && (x.SWorkerPositionCode != (int)WorkerPositionCode.IndividualConsultant));
            cb_Position.Bind(poss, "ID", "Name");
            cb_Position.EditValue = 0;

            // A position change goes through the same handler as a subject change, so it also
            // updates the GVE and warning columns and rebinds worker roles.
            this.cb_Position.EditValueChanged += new EventHandler(ExamFilter_OnChange);

            workerRoleLookUpEdit.EditValueChanged += (s, ev) => ParameterChanged();
            workerSpecLookUpEdit.EditValueChanged += (s, ev) => ParameterChanged();

            // ExamFilter events are subscribed in Load rather than here; if ExamFilter is null at
            // Load, no filter-driven event is subscribed.
            this.Load += new EventHandler(WorkersPPEAppointment_Load);
            WorkerRoleControlVisible();

            // The certificate column's visibility is fixed once, from Key.IsValnoren, when the
            // control is constructed.
            certificateExistsTreeListColumn.Visible = Key.IsValnoren;
        }

        public bool OnlyWithCertificate
        {
            get
            {
                // Reads false while the checkbox is hidden, even if it was left checked.
                return this.onlyExistCertificateCheckEdit.Visible && onlyExistCertificateCheckEdit.Checked;
            }
        }

        public bool OnlyGweWorkers
        {
            get
            {
                return ch_OnlyGveWorkers.Visible && ch_OnlyGveWorkers.Checked;
            }
        }

        public void SubjectsBind(List<INameEntity<int>> data)
        {
            cb_subjects.Bind(data);
        }

        /// <summary>
        /// Необходимые коды ролей для проверки назначения работника 
        /// </summary>
        public void WorkerPositionCodesNeededBind(WorkerPositionCode[] workerPositionCodes)
        {
            _workerPositionCodesNeededChechkForOy = workerPositionCodes;
        }

        public WorkerSpecializationType WorkerSpecialization
        {
            get
            {
                // Falls back to Exclude when the lookup is hidden, empty or holds a value that is
                // not a defined WorkerSpecializationType.
                bool hasEditValue = this.workerSpecLookUpEdit.EditValue != null 
                    && this.workerSpecLookUpEdit.Visible
                    && Enum.IsDefined(typeof(WorkerSpecializationType), this.workerSpecLookUpEdit.EditValue);
                if (hasEditValue)
                {
                    return (WorkerSpecializationType)this.workerSpecLookUpEdit.EditValue;
                }
                return WorkerSpecializationType.Exclude;
            }
        }

        private void WorkersPPEAppointment_Load(object sender, EventArgs e)
        {
            if (ExamFilter != null)
            {
                ExamFilter.OnClear += new EventHandler(ExamFilter_OnClear);
                ExamFilter.OnSearch += (a, b) =>
                {
                    // A search is raised only when a position is selected; otherwise the user sees
                    // a warning and OnSearch is not invoked.
                    if ((OnSearch != null) && ExamFilter != null)
                    {
                        if(this.CurrentWorkerPositionCode.HasValue)
                        {
                            OnSearch(true);
                        }
                        else
                        {
                            XtraMessageBox.Show(this, "Необходимо выбрать должность для назначения", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        
                    }
                };
                ExamFilter.OnSubjectChange += new EventHandler(ExamFilter_OnChange);
                // These handlers only invalidate the current results; none of them starts a search
                // by itself.
                ExamFilter.OnGovernmentAreaChange += (s, ev) => ParameterChanged();
                cb_subjects.EditValueChanged += (s, ev) => ParameterChanged();
                cb_onlyAttachStation.CheckedChanged += (s, ev) => ParameterChanged();
                cb_onlyNeedPosition.CheckedChanged += (s, ev) => ParameterChanged();
                rg_workerShowType.SelectedIndexChanged += (s, ev) => ParameterChanged();
            }

            // The specialization lookup is bound and reset to 0 on every Load, even when
            // ExamFilter is null.
            this.workerSpecLookUpEdit.BindEnum<WorkerSpecializationType>();
            this.workerSpecLookUpEdit.EditValue = 0;
        }

        private void ParameterChanged()
        {
            // Disables appointing and covers the worker tree with the info panel showing
            // FilterStateChange, so workers found under the old filter cannot be appointed.
            // LockControl(false) re-enables them.
            this.bt_Appoint.Enabled = this.gridPanel.Enabled = false;
            pn_infoWorker.Dock = System.Windows.Forms.DockStyle.Fill;
            pn_infoWorker.Visible = true;
            this.l_info.Text = FilterStateChange;
            WorkerRoleControlVisible();
        }

        private void ExamFilter_OnChange(object sender, EventArgs e)
        {
            if (ExamFilter == null) return;
            // The "only GVE workers" box is shown only for Gve outside the GIA-9 distribution;
            // OnlyGweWorkers reads false while it is hidden, whatever its check state.
            ch_OnlyGveWorkers.Visible = !UserControlBase.ConfigService.IsDistribGia9 && ExamFilter.TestType == RBD.Common.Enums.TestTypeCode.Gve && ExamFilter.TestType.HasValue ;
            // The warning column is shown only for Ege outside the GIA-9 distribution, mirroring
            // the GVE checkbox rule above.
            warningGridColumn.Visible = !UserControlBase.ConfigService.IsDistribGia9 && ExamFilter.TestType == RBD.Common.Enums.TestTypeCode.Ege && ExamFilter.TestType.HasValue;

            ParameterChanged();
            // Points the PlacesCount column at the auditory-count field for the current GiaForm.
            // Any other form leaves the previous field and caption in place.
            switch (ExamFilter.GiaForm)
            {
                case GiaForm.Written:
                    {
                        PlacesCount.FieldName = "AuditoryCount";
                        PlacesCount.Caption = "Используется аудиторий";
                        break;
                    }
                case GiaForm.Verbal:
                    {
                        PlacesCount.FieldName = "VoiceAndPreparationAuditoryCount";
                        PlacesCount.Caption = "Назначено аудиторий проведения/подготовки";
                        break;
                    }
                case GiaForm.StandardAndVoice:
                    {
                        PlacesCount.FieldName = "VoiceAndPreparationAndWrittenAuditoryCount";
                        PlacesCount.Caption = "Назначено аудиторий проведения/подготовки/письм.";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            BindWorkerRoles();
        }

        void ExamFilter_OnClear(object sender, EventArgs e)
        {
            this.cb_AppointType.EditValue = 0;
            this.cb_Position.EditValue = 0;
            this.rg_selectedType.SelectedIndex = 0;
            // Show type index 1 is restored, which WorkerShowType casts to the ShowType with value
            // 1.
            this.rg_workerShowType.SelectedIndex = 1;
            this.cb_onlyNeedPosition.Checked = true;
            this.cb_onlyAttachStation.Checked = false;
            this.cb_subjects.EditValue = null;
            this.tb_selectedStation.Text = this.tb_AppointWorkers.Text
                                         = this.tb_Needed.Text
                                         = this.tb_selectedWorker.Text = "";
            // Clearing EditValue alone is followed by an explicit uncheck of every subject item,
            // so no checked state is left in the list.
            foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in this.cb_subjects.Properties.GetItems())
            {
                item.CheckState = CheckState.Unchecked;
            }
        }

        public int[] SubjectProfiling
        {
            get
            {
                return cb_subjects.GetCobmoSelected();
            }
        }

        public RBD.Common.Enums.ShowType WorkerShowType
        {
            // The radio index is cast directly, so the radio items must stay in ShowType value
            // order.
            get { return (RBD.Common.Enums.ShowType)rg_workerShowType.SelectedIndex; }
        }

        public bool ShowOnlyNeedPosition
        {
            get { return cb_onlyNeedPosition.Checked; }
        }

        public bool ShowOnlyAttachStation
        {
            get { return cb_onlyAttachStation.Checked; }
        }


        public WorkerPositionCode? CurrentWorkerPositionCode
        {
            get
            {
                var hasEditValue = Enum.IsDefined(typeof(WorkerPositionCode), cb_Position.EditValue);
                if (hasEditValue)
                {
                    return (WorkerPositionCode)cb_Position.EditValue;
                }

                return null;
            }
        }

        public List<StationAppointmentDtoEntity> Stations
        {
            get
            {
                return this.gridControlStations.DataSource
                    as List<StationAppointmentDtoEntity>;
            }

            set
            {
                // An empty list disables the grid and fills the area with pn_Stations. In both
                // cases the station and worker summary boxes are cleared before binding.
                if (value.Count == 0)
                {
                    this.gridControlStations.Enabled = false;
                    pn_Stations.Dock = System.Windows.Forms.DockStyle.Fill;
                    pn_Stations.Visible = true;
                }
                else
                {
                    pn_Stations.Visible = false;
                    this.gridControlStations.Enabled = true;
                }
                this.tb_selectedStation.Text = "";
                this.tb_AppointWorkers.Text = "";
                this.tb_Needed.Text = "";
                this.tb_selectedWorker.Text = "";
                this.gridControlStations.DataSource = value;
            }
        }

        public List<WorkersAppointmentEntity> Workers
        {
            set
            {
                if (value.Count == 0)
                {
                    // An empty result shows the "no data found" text. A non-empty one hides the
                    // panel, although SetDataSource shows the wait message again until the tree is
                    // built.
                    this.treeList1.Enabled = false;
                    pn_infoWorker.Dock = System.Windows.Forms.DockStyle.Fill;
                    pn_infoWorker.Visible = true;
                    this.l_info.Text = "Не найдено данных\nудовлетворяющих запросу.";
                }
                else
                {
                    pn_infoWorker.Visible = false;
                    this.treeList1.Enabled = true;
                }
                // _workers is set before the thread starts; SetDataSource compares its argument
                // with it to decide whether the result is still current.
                _workers = value;
                System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.SetDataSource));
                thr.Start(value);
            }
        }

        /// <summary>
        /// The latest list given to Workers, used as an identity token, not for its contents.
        /// </summary>
        List<WorkersAppointmentEntity> _workers = new List<WorkersAppointmentEntity>();
        /// <summary>RootHash of the tree's expanded group rows, kept across reloads.</summary>
        private readonly HashSet<int> ExpandedNodes = new HashSet<int>();
        /// <summary>Position codes whose appointment is checked for the school (OY).</summary>
        private WorkerPositionCode[] _workerPositionCodesNeededChechkForOy;
        /// <summary>Parameters of the chosen appointment type, shown in pn_AppointContainer.</summary>
        private Control WorkerAppointTypeControl;

        /// <summary>
        /// Runs on a background thread. Invoke blocks until the wait message is shown and the tree
        /// is cleared. The list is then filtered and converted to tree form, and BeginInvoke binds
        /// it on the UI thread.
        /// </summary>
        private void SetDataSource(object datasource)
        {
            this.Invoke((EventHandler)((s,e) => SetWaitWorkerMessage()));
            var value = (List<WorkersAppointmentEntity>)datasource;

            // Фильтрация по ФИО
            if (!String.IsNullOrEmpty(WorkerFioFilter))
            {
                // The match is a case-insensitive substring on Fio; for example the filter "иван"
                // keeps a worker whose Fio contains "Иванов".
                value = value.Where(x => x.Fio.ToLower().Contains(WorkerFioFilter.ToLower())).ToList();
            }

            var src = value.ToTreeList((WorkerTypeOrder)rg_selectedType.SelectedIndex);

            // If the parent form is missing or disposed, the built tree is dropped and nothing is
            // marshalled to the UI thread.
            if ((this.ParentForm == null) || (this.ParentForm.IsDisposed)) return;
            this.BeginInvoke((EventHandler)((a, b) =>
            {
                // Example: search A sets _workers to list A, then search B sets it to list B. If
                // A's thread finishes last, its datasource is not _workers, so B's tree stays.
                if (!ReferenceEquals(datasource, _workers)) return;
                this.treeList1.DataSource = src;
            }));
        }

        /// <summary>
        /// Фильтр поиска ФИО работников
        /// </summary>
        private string WorkerFioFilter
        {
            get { return this.filterWorkerFioTextEdit.Text; }
        }

        public void SetWaitWorkerMessage()
        {
            // Also used as the first step of SetDataSource, so the tree is empty while a new one
            // is being built.
            pn_infoWorker.Visible = true;
            this.l_info.Text = "Идет обработка. Подождите";
            treeList1.DataSource = null;
        }

        public Guid[] WorkersSelected
        {
            // The worker IDs come from the StationWorkerID of each entity returned by
            // GetSelectedWorkers for the tree's root nodes.
            get { return GetSelectedWorkers(this.treeList1.Nodes).Select(x => x.StationWorkerID).ToArray(); }
        }

        public List<WorkersAppointmentEntity> WorkersSelectedEntity
        {
            get { return GetSelectedWorkers(this.treeList1.Nodes); }
        }

        public Guid[] StationsSelected
        {
            // Stations come from the checked rows of the station grid, projected to StationID.
            get { return this.gridViewStations.GridGetCheck<StationAppointmentDtoEntity>().Select(x => x.StationID).ToArray(); }
        }

        public List<StationAppointmentDtoEntity> StationsSelectedEntity
        {
            get { return this.gridViewStations.GridGetCheck<StationAppointmentDtoEntity>(); }
        }


        public bool EnabledCancelButton
        {
            // Toggles bt_HasAppointCache, the button this setter controls.
            set { bt_HasAppointCache.Enabled = value; }
        }

        public void LockControl(bool val)
        {
            // true disables appointing and the grid and shows the info panel. false reverses both
            // but leaves l_info's text unchanged.
            this.bt_Appoint.Enabled = this.gridPanel.Enabled = !val;
            pn_infoWorker.Visible = val;
        }

        /// <summary>
        /// Raised with true from the ExamFilter search handler, and only after a position has been
        /// chosen.
        /// </summary>
        public event Action<bool> OnSearch;
    }
}
