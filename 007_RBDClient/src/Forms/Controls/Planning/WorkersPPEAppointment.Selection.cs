/*
 * Handles the selection side of worker appointment: a tree of workers with check boxes and a grid
 * of stations with a Choose column. Checking a node spreads down to its children and up to its
 * parent, and the selected-worker count is recomputed by walking the checked leaves. Station
 * choice is gated by the same exam-filter and seat-lock tests in the row click, the cell editor
 * and select-all. The appoint button runs a fixed chain of checks and confirmations on the
 * selected workers and stations before raising OnAppiontment. The handlers share ExamFilter,
 * CurrentWorkerPositionCode, Locker and Stations.
 */
using System.Collections.Generic;






using System.Data;



using System.Linq;






using System.Windows.Forms;



using DevExpress.XtraEditors;



using DevExpress.XtraTreeList.Nodes;



using RBD.Client.Common.Entity;



using System;



using RBD.Common.Enums;



using RBD.Client.Common;



using DevExpress.XtraEditors.Repository;



using RBD.Client.Domain.Stations;


using DevExpress.XtraGrid.Views.Grid;

using RBD.Client.Domain;

using RBD.Client.Domain.Helpers;

using RBD.Client.Forms.Controls.ControlCommon;

using RBD.Common;

namespace RBD.Client.Forms.Controls.Planning
{
	public partial class WorkersPPEAppointment : UserControlPlanning, MVP.IWorkersPPEAppointment
	{

		#region События
		public virtual event EventHandler OnChangePosition;
		public event EventHandler OnCancelLastAction;
		public event Action<Guid[]> OnCancelAppointWorkers;
		public event Action<Guid> OnCancelSingleWorker;
		public event Action<Guid[]> OnCancelWorker;
		public event Action<WorkerPositionCode> OnCancelAppointStation;
		/// <summary>
		/// Raised only at the end of bt_Appoint_Click, once every check has passed, with the type
		/// read from the appointment-type combo.
		/// </summary>
		public event Action<MVP.WorkersAppointmentType> OnAppiontment;
		#endregion


		#region Свойства
		/// <summary>
		/// Write-only: true disables the cancel-participant, button3 and appoint buttons, and false
		/// enables them again.
		/// </summary>
		public bool LockExamDate
		{
			set
			{
				bt_cancelAppointParticipant.Enabled = button3.Enabled = bt_Appoint.Enabled = !value;
			}
		}
		#endregion


		/// <summary>
		/// Forces any panel that becomes active back to Visible if it was hidden or auto-hidden; a
		/// null panel is ignored.
		/// </summary>
		private void dockManager1_ActivePanelChanged(object sender, DevExpress.XtraBars.Docking.ActivePanelChangedEventArgs e)
		{
			if ((e.Panel != null))
			{
				if (e.Panel.Visibility != DevExpress.XtraBars.Docking.DockVisibility.Visible)
				{
					e.Panel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				}
			}
		}

		/// <summary>
		/// Reorders the tree columns for the grouping chosen in the radio group. The selected index
		/// is cast straight to WorkerTypeOrder, so the radio items must follow the enum's order.
		/// MainColumn always stays first and CancelAppoint last.
		/// </summary>
		private void rg_selectedType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			treeList1.Columns.ColumnByName("MainColumn").VisibleIndex = 0;
			// The selected count is cleared because the tree is refilled below.
			tb_selectedWorker.Text = "";

			switch ((WorkerTypeOrder)(rg_selectedType.SelectedIndex))
			{
				case WorkerTypeOrder.WorkPlace:
					treeList1.Columns.ColumnByName("PositionCodeName").Visible = true;
					treeList1.Columns.ColumnByName("AttachOnStation").Visible = true;
					treeList1.Columns.ColumnByName("workPlace").Visible = false;
					treeList1.Columns.ColumnByName("PositionCodeName").VisibleIndex = 1;
					treeList1.Columns.ColumnByName("PositionOnExam").VisibleIndex = 2;
					treeList1.Columns.ColumnByName("AttachOnStation").VisibleIndex = 3;
					treeList1.Columns.ColumnByName("CancelAppoint").VisibleIndex = 4;
					break;
				case WorkerTypeOrder.Station:
					treeList1.Columns.ColumnByName("PositionCodeName").Visible = true;
					treeList1.Columns.ColumnByName("AttachOnStation").Visible = false;
					treeList1.Columns.ColumnByName("workPlace").Visible = true;
					treeList1.Columns.ColumnByName("PositionCodeName").VisibleIndex = 1;
					treeList1.Columns.ColumnByName("PositionOnExam").VisibleIndex = 2;
					treeList1.Columns.ColumnByName("workPlace").VisibleIndex = 3;
					treeList1.Columns.ColumnByName("CancelAppoint").VisibleIndex = 4;
					break;
				// Grouping by position hides PositionCodeName, so every later column moves left by
				// one index.
				case WorkerTypeOrder.Position:
					treeList1.Columns.ColumnByName("PositionCodeName").Visible = false;
					treeList1.Columns.ColumnByName("AttachOnStation").Visible = true;
					treeList1.Columns.ColumnByName("workPlace").Visible = true;
					treeList1.Columns.ColumnByName("PositionOnExam").VisibleIndex = 1;
					treeList1.Columns.ColumnByName("AttachOnStation").VisibleIndex = 2;
					treeList1.Columns.ColumnByName("workPlace").VisibleIndex = 3;
					treeList1.Columns.ColumnByName("CancelAppoint").VisibleIndex = 4;
					break;
				// Every optional column is shown here, which pushes CancelAppoint to index 5.
				case WorkerTypeOrder.Guid:
					treeList1.Columns.ColumnByName("PositionCodeName").Visible = true;
					treeList1.Columns.ColumnByName("AttachOnStation").Visible = true;
					treeList1.Columns.ColumnByName("workPlace").Visible = true;
					treeList1.Columns.ColumnByName("PositionCodeName").VisibleIndex = 1;
					treeList1.Columns.ColumnByName("PositionOnExam").VisibleIndex = 2;
					treeList1.Columns.ColumnByName("AttachOnStation").VisibleIndex = 3;
					treeList1.Columns.ColumnByName("workPlace").VisibleIndex = 4;
					treeList1.Columns.ColumnByName("CancelAppoint").VisibleIndex = 5;
					break;
			}
			// The tree is refilled with _workers on a new thread, so this handler returns before
			// the new grouping is filled in. With no filter or no workers, only the columns
			// change.
			if ((ExamFilter != null && _workers.Count > 0))
			{
				System.Threading.Thread t = new System.Threading.Thread(SetDataSource);
				t.Start(_workers);
			}
		}

		/// <summary>
		/// Checks every node inside a modal WaitWindow that runs the delegate synchronously;
		/// BeginUpdate and EndUpdate batch the redraw for the whole walk.
		/// </summary>
		private void checkButton1_Click(object sender, System.EventArgs e)
		{

			EventHandler onClick = delegate (object A_1, EventArgs A_2)
		{
			treeList1.BeginUpdate();
			SelectChildAll(treeList1.Nodes, true);
			treeList1.EndUpdate();
			tb_selectedWorker.Text = GetSelectedWorkers(treeList1.Nodes).Count.ToString();
		};

			WaitWindow wait = new WaitWindow();
			wait.Add(WaitWindow.CallDelegateMethod.Synh, onClick);
			wait.ShowDialog(this);
		}

		/// <summary>
		/// Sets Checked on every node at every depth. A collapsed parent is expanded while its
		/// children are visited and collapsed again afterwards, so the call leaves the expand state
		/// as it found it.
		/// </summary>
		private static void SelectChildAll(TreeListNodes nodes, bool val)
		{
			foreach (TreeListNode node in nodes)
			{
				node.Checked = val;
				if ((node.HasChildren))
				{
					bool exp = node.Expanded;
					if ((!exp))
						node.Expanded = true;
					SelectChildAll(node.Nodes, val);
					if ((!exp))
						node.Expanded = false;
				}
			}
		}

		/// <summary>
		/// Same as check-all but clears every node, without the BeginUpdate and EndUpdate pair.
		/// </summary>
		private void checkButton2_Click(object sender, System.EventArgs e)
		{
			EventHandler onClick = delegate (object A_1, EventArgs A_2)
		{
			SelectChildAll(treeList1.Nodes, false);
			tb_selectedWorker.Text = GetSelectedWorkers(treeList1.Nodes).Count.ToString();
		};
			WaitWindow wait = new WaitWindow();
			wait.Add(WaitWindow.CallDelegateMethod.Synh, onClick);
			wait.ShowDialog(this);
		}

		/// <summary>
		/// Keeps parent and children consistent after a user check. GetSelectedWorkers counts
		/// checked leaves below the parent and compares them with its direct children: a parent
		/// with three leaf children, all three checked, becomes checked.
		/// </summary>
		private void treeList1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			if (e.Node.Checked)
			{

				if ((e.Node.ParentNode != null))
				{
					if (GetSelectedWorkers(e.Node.ParentNode.Nodes).Count == e.Node.ParentNode.Nodes.Count)
					{
						e.Node.ParentNode.Checked = true;
					}
				}
				// A newly checked node is expanded so its children can be seen.
				e.Node.Expanded = true;
			}
			else if ((e.Node.ParentNode != null))
			{
				// Unchecking clears the parent only when this node is its sole child; with
				// siblings the parent keeps its state.
				if ((e.Node.ParentNode.Nodes.Count == 1))
					e.Node.ParentNode.Checked = false;
			}
			// Children always follow the node's new state, whichever branch ran above.
			SelectChildAll(e.Node.Nodes, e.Node.Checked);
			tb_selectedWorker.Text = GetSelectedWorkers(treeList1.Nodes).Count.ToString();
		}

		/// <summary>
		/// Collects the entities behind checked leaf nodes. A node with children is never counted
		/// itself, only searched, and a leaf whose record is not a WorkersAppointmentTreeList is
		/// skipped. An empty collection gives an empty list.
		/// </summary>
		private static List<WorkersAppointmentEntity> GetSelectedWorkers(TreeListNodes nodes)
		{
			List<WorkersAppointmentEntity> workers = new List<WorkersAppointmentEntity>();
			foreach (TreeListNode node in nodes)
			{
				if (node.HasChildren)
				{
					workers.AddRange(GetSelectedWorkers(node.Nodes));
				}
				else
				{
					if ((node.Checked))
					{
						var worker = node.TreeList.GetDataRecordByNode(node) as WorkersAppointmentTreeList;
						if (worker != null)
						{
							workers.Add(worker.Item);
						}
					}
				}
			}
			return workers;
		}

		/// <summary>
		/// Unchecks leaf workers who already hold a station code for any exam (any non-null entry
		/// in StationCodeOnExamArray) and leaves other checked workers alone.
		/// </summary>
		private static void UnselectAlreadyAppointed(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				if (node.HasChildren)
				{
					UnselectAlreadyAppointed(node.Nodes);
				}
				else
				{
                    if (node.Checked)
                    {
                        var worker = node.TreeList.GetDataRecordByNode(node) as WorkersAppointmentTreeList;
                        if (worker != null)
                        {
                            if (worker.Item.StationCodeOnExamArray.Any(x => x.HasValue))
                            {
                                node.Checked = false;
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Hit-tests the click point, so clicks outside a column are ignored.
		/// </summary>
		private void gridViewStations_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
		{
			GridView gridView = sender as GridView;
			var info = gridView.CalcHitInfo(e.X, e.Y);
			if ((info.Column == null))
				return;
			switch (info.Column.FieldName)
			{
				case "Choose":
					var entity = gridView.GetRow(e.RowHandle) as StationAppointmentDtoEntity;
					if ((entity == null))
						return;

                    // If any needed worker spans more than one exam, the station can be chosen
                    // only when the filter's exams cover the station's exams.
                    if (entity.WorkerNeeded.Any(x=>x.ExamIds.Count > 1) && !IsTheSameExamsSelectInFilter(entity.ExamIds.Select(x => x.ExamGlobalId).ToArray()))
                        return;


                    if (IsLockGveWorkersSeatOnEge(entity))
                    {
                        return;
                    }

                    // A locked station is not toggled, but the totals are still recomputed.
                    if (!entity.IsStationLocked)
                    {
                        entity.Choose = !entity.Choose;
					    gridView.RefreshRow(e.RowHandle);
					}
					TotalValues();
					break;
				case "StationCode":
					// Opens the focused row's station, not the row found by the hit test.
					var row = gridView.GetRow(gridView.FocusedRowHandle) as StationAppointmentDtoEntity;
					if ((row != null)) CardCaller.OpenStation(row.StationID);
					break;
			}
		}

		/// <summary>
		/// Returns false when the filter has no date or no test type. Otherwise it keeps the exams
		/// whose form matches the filter (voice exams for Verbal) and whose test type matches, and
		/// returns true when every one of them is in ExamFilter.Exams. With exams {A, B}, filter
		/// {A} leaves {B} and gives false, while filter {A, B, C} gives true; if no exam matches
		/// the form and type, the set is empty and the result is true.
		/// </summary>
		private bool IsTheSameExamsSelectInFilter(int[] exams)
		{
            if (!ExamFilter.ExamDate.HasValue)
                return false;

            if (!ExamFilter.TestType.HasValue)
                return false;

		    var examsOfType = ExamFilter.GiaForm == GiaForm.Verbal ? exams.Where(x => DatExams.IsVoiceExam(x) && DatExams.Find(x).TestTypeCode == (int) ExamFilter.TestType.Value) : exams.Where(x => !DatExams.IsVoiceExam(x) && DatExams.Find(x).TestTypeCode == (int) ExamFilter.TestType.Value);

            var diff = examsOfType.Except(ExamFilter.Exams).ToList();

            return diff.Count == 0;
		}

		/// <summary>
		/// Swaps the Choose check box for an image on rows that cannot be chosen, using the same
		/// tests as the row click. The first matching case wins: a station lock or a seat lock
		/// shows FindForm, and an exam mismatch shows GirlWithSpeaker.
		/// </summary>
		private void gridViewStations_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			var entity = gridViewStations.GetRow(e.RowHandle) as StationAppointmentDtoEntity;
			if ((entity == null))
				return;

		    if (e.Column.FieldName == "Choose")
		    {
                if (entity.IsStationLocked)
		        {
		            e.RepositoryItem = RepositoryItems.GetImage(RbdImages.FindForm);
                }
		        else if (IsLockGveWorkersSeatOnEge(entity))
		        {
		            e.RepositoryItem = RepositoryItems.GetImage(RbdImages.FindForm);
		        }
                else if (entity.WorkerNeeded.Any(x => x.ExamIds.Count > 1) && !IsTheSameExamsSelectInFilter(entity.ExamIds.Select(x => x.ExamGlobalId).ToArray()))
		        {
                    e.RepositoryItem = RepositoryItems.GetImage(RbdImages.GirlWithSpeaker);
                }
            }


            if (e.Column == warningGridColumn)
			{
				// The warning column shows Error when any exam of the station fails
				// NotChooseTechnology, and an empty editor otherwise.
				e.RepositoryItem = entity.ExamIds.Any(x => x.NotChooseTechnology()) ? RepositoryItems.GetImage(RbdImages.Error) : RepositoryItems.Empty;
			}
		}

	    /// <summary>
	    /// A station is blocked only when three things hold: the test type is Ege, the
	    /// current position works in all exams of the date, and the station is locked by seating
	    /// for the filter's exam date.
	    /// </summary>
	    private bool IsLockGveWorkersSeatOnEge(StationAppointmentDtoEntity entity)
	    {
		    // A null ExamFilter or a null position code gives false, so nothing is blocked before
		    // a filter and position are set.
		    return ExamFilter != null && (ExamFilter.TestType == TestTypeCode.Ege && (CurrentWorkerPositionCode.HasValue && CurrentWorkerPositionCode.Value.WorkInAllExamsInDate()) &&
                                         Locker.IsPPEInSeat(entity.StationID, ExamFilter.ExamDate));
	    }

        private void button1_Click(object sender, EventArgs e)
		{
			SetChoose(true);
		}

		/// <summary>
		/// Locked stations are skipped both ways and keep their current Choose value. When
		/// selecting, stations blocked by a seat lock or an exam mismatch are skipped as well; when
		/// clearing, every unlocked station is cleared.
		/// </summary>
		private void SetChoose(bool val)
		{
			foreach (var entity in Stations.Where(x => !x.IsStationLocked))
			{
                if (val && IsLockGveWorkersSeatOnEge(entity))
                    continue;

                if (val && entity.WorkerNeeded.Any(X=>X.ExamIds.Count > 1))
                {
                    if (!IsTheSameExamsSelectInFilter(entity.ExamIds.Select(x => x.ExamGlobalId).ToArray()))
                        continue;
                }

                entity.Choose = val;
			}
			gridViewStations.RefreshData();
			TotalValues();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			SetChoose(false);
		}


		/// <summary>
		/// Totals are taken from checked rows: the station count, the sum of WorkerCount, and the
		/// need from GetWorkerNeed for the filter's form and the current position.
		/// </summary>
		private void TotalValues()
		{
			var lst = gridViewStations.GridGetCheck<StationAppointmentDtoEntity>();
			tb_selectedStation.Text = lst.Count.ToString();
			tb_AppointWorkers.Text = lst.Sum(x => x.WorkerCount).ToString();
			tb_Needed.Text = lst.GetWorkerNeed(ExamFilter.GiaForm, CurrentWorkerPositionCode).ToString();
		}

		private MVP.WorkersAppointmentType AppointType
		{
			// An empty combo reads as Random.
			get { return (MVP.WorkersAppointmentType)(cb_AppointType.EditValue ?? MVP.WorkersAppointmentType.Random); }
			set { cb_AppointType.EditValue = (int)value; }
		}

		/// <summary>
		/// Runs the checks in order: filter set, at least one station, no selected worker locked by
		/// seating, the type-specific checks, the all-exams warning, and the reassignment prompt.
		/// Any refusal returns before the event is raised.
		/// </summary>
		private void bt_Appoint_Click(object sender, EventArgs e)
		{
			if ((ExamFilter == null))
				return;
			if ((StationsSelected.Length == 0))
			{
				ShowInfoMessage("Для распределения работников необходимо указать ППЭ.", "Внимание");
				return;
			}


			var lockedWorkers = new List<WorkersAppointmentEntity>();
			foreach (var workersAppointmentEntity in GetSelectedWorkers(treeList1.Nodes))
			{
			    var x = workersAppointmentEntity;
			    // A worker counts as locked when Locker reports them seated on the filter's exam
			    // date; the names of all locked workers are listed together.
			    if (Locker.IsWorkerInSeat(x.StationWorkerID, ExamFilter.ExamDate.ToExamDateString())) lockedWorkers.Add(x);
			}

			if (lockedWorkers.Any())
			{
				var msg =
					lockedWorkers.Select(x => x.Fio).ToArray();
				XtraMessageBox.Show(this, "Следующие работники заблокированы, т.к. участвует в рассадке:\n" + String.Join("\n", msg));
				return;
			}

			if (AppointType == MVP.WorkersAppointmentType.Random)
			{
				var counSelectedtWorkers = GetSelectedWorkers(treeList1.Nodes).Count;
				// Stations needing 3 and 2 workers with 4 workers selected gives 4 < 5 and a
				// Yes/No prompt; answering Yes appoints anyway.
				var countNeeded = gridViewStations.GridGetCheck<StationAppointmentDtoEntity>().Sum(x => x.AbsoluteWorkerNeeded);

				if (counSelectedtWorkers < countNeeded)
				{
					var res = XtraMessageBox.Show(this, "Выбранного количества работников недостаточно для назначения во все выбранные ППЭ.\nПродолжить?",
						"Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
					if (res == DialogResult.No)
						return;
				}
			}
			else if (AppointType == MVP.WorkersAppointmentType.Manual)
			{
				var code = CurrentWorkerPositionCode;
				// A manual manager appointment is refused when any chosen station needs no worker
				// or more than one worker is selected.
				if ((code == WorkerPositionCode.Manager && code != null) && (gridViewStations.GridGetCheck<StationAppointmentDtoEntity>().Any(x => x.AbsoluteWorkerNeeded == 0) || GetSelectedWorkers(treeList1.Nodes).Count > 1))
				{
					XtraMessageBox.Show(this, "В ППЭ можно назначить только одного руководителя", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}

		    // Positions working in every exam of the date are warned when a chosen station has
		    // more exams than the filter selects.
		    if (CurrentWorkerPositionCode.HasValue && CurrentWorkerPositionCode.Value.WorkInAllExamsInDate() &&
		        gridViewStations.GridGetCheck<StationAppointmentDtoEntity>().Any(x => x.StationExamCount > ExamFilter.Exams.Length) && DialogResult.No == XtraMessageBox.Show(this, "Работники будут назначены на все предметы имеющиеся в назначении ППЭ на выбранную дату экзамена.\nПродолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
		    {
		        return;
		    }

            if ((OnAppiontment != null))
			{
				// Answering No does not cancel: already appointed workers are unchecked and the
				// rest go ahead. AddAppointment skips this prompt.
				if (GetSelectedWorkers(treeList1.Nodes).Any(x => x.StationCodeOnExamArray.Count(y => y != null) > 0) && 
					AppointType != MVP.WorkersAppointmentType.AddAppointment)
				{
					if (DialogResult.No == XtraMessageBox.Show(this, "Среди выбранных работников есть уже назначенные на экзамен.\nЭти работники будут переназначены.\nПродолжить?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
					{
						UnselectAlreadyAppointed(treeList1.Nodes);
					}
				}
				// Re-checked after the possible unchecking, since it can leave no workers
				// selected.
				if ((GetSelectedWorkers(treeList1.Nodes).Count == 0))
				{
					XtraMessageBox.Show(this, "Не выбраны работники для назначения.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				GetExpandedNodes(treeList1.Nodes);
				OnAppiontment(AppointType);
			}
		}
	}
}
