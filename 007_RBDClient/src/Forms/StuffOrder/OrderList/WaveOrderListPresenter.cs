/*
 * Presents a paged list of wave orders, with a wave filter, a status filter and header counters
 * for rejected, closed and waiting orders. A search copies the view's selections into the shared
 * WaveOrderListExecutor, recounts the header and sends the pager back to page one; the base
 * presenter then fetches pages through that executor. Events from the messages service for changed
 * or deleted orders patch the bound rows in place and recount the header. These handlers are
 * subscribed when the view loads and removed when it is disposed. Creating, opening and exporting
 * orders are handed to the wizard dialog, the messages service and the reporting service.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.Controls.MVP;
using RBD.Client.Forms.StuffOrder.AddOrder;
using RBD.Client.MVP;
using RBD.Client.Services;
using RBD.Client.Services.Reporting;
using RBD.Common.EventArgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
	public class WaveOrderListPresenter : PresenterSborPager<IWaveOrderList, Controls.ControlCommon.UserControlBase, WaveOrderEntity>
	{
		/// <summary>
		/// Serializes the view-load setup with the background query that LoadFullData starts.
		/// </summary>
		readonly object _lock = new object();
		public WaveOrderListPresenter(Type form) : base(form)
		{
			// Executor must be set before any page is built, because GetData and SetupFilter cast
			// it to WaveOrderListExecutor.
			Executor = new WaveOrderListExecutor();
		    ((IBaseOrderListSearch)View).OnOpenDetail += ViewOnOpenDetail;
			View.Load += View_Load;
			View.Disposed += View_Disposed;
		    ((IBaseOrderListSearch)View).OnSearch += View_OnSearch;
			((IBaseOrderListSearch)View).OnCreate += View_OnCreate;
			((IBaseOrderListSearch)View).OnExport += View_OnExport;
		}

		private void View_OnCreate(object sender, EventArgs e)
		{
			// The wizard runs modally, owned by this list's view.
			AddWaveOrderPresenter formWizard = new AddWaveOrderPresenter(typeof(AddWaveOrderForm));
			formWizard.CurrentView.ShowDialog(CurrentView);
		}

		private void View_OnSearch(object sender, EventArgs e)
		{
		    // The filter goes into the executor before the pager moves, so a list rebuild raised
		    // by the page change queries with the new wave and statuses.
		    SetupFilter();
		    FillHeader();
            Pager.GotoFirstPage();

		}

		private void LoadFullData()
		{
		    // The query runs on a thread-pool thread, not on the UI thread.
		    var worker = new BackgroundWorker();
		    worker.DoWork += _worker_DoWork;
			// The worker gets its own executor carrying the current filter values.
			var current = (WaveOrderListExecutor)Executor;
		    worker.RunWorkerAsync(new WaveOrderListExecutor { WaveCode = current.WaveCode, OrderStatusCodes = current.OrderStatusCodes });
		}

		private void _worker_DoWork(object sender, DoWorkEventArgs e)
		{
			lock (_lock)
			{
                var exec = (WaveOrderListExecutor)e.Argument;
                e.Result = new WaveOrderListQuery()
                                    {
                                        WaveCode = exec.WaveCode,
                                        OrderStatusCodes = exec.OrderStatusCodes ?? new OrderStatusCode[] { }
                                    }.Execute();
		    }
		}

        private void SetupFilter()
        {
            var executor = (WaveOrderListExecutor)Executor;
            executor.OrderStatusCodes = View.SelectedStuffOrderStatus;
            // Negative values are the "all stages" entry, so the wave code is cleared for
            // them.
            if (View.SelectedWave != null && View.SelectedWave >= 0)
              executor.WaveCode = View.SelectedWave;
            else
              executor.WaveCode = null;
        }

		private void View_Disposed(object sender, EventArgs e)
		{
			// Both handlers are removed here so a disposed view is no longer updated by order
			// messages.
			ServicesPresenter.MessagesService.OnWaveOrderChanged -= MessagesServiceOnOnWaveOrderChanged;
			ServicesPresenter.MessagesService.OnWaveOrderDeleted -= MessagesServiceOnOnWaveOrderDeleted;
		}

		private void View_Load(object sender, EventArgs e)
		{
		    lock (_lock)
			{
                ServicesPresenter.MessagesService.OnWaveOrderChanged += MessagesServiceOnOnWaveOrderChanged;
                ServicesPresenter.MessagesService.OnWaveOrderDeleted += MessagesServiceOnOnWaveOrderDeleted;

                // Entries with ID 0 are dropped, then the -1 entry is put first and selected, so
                // the first search leaves WaveCode null and covers every wave.
                var waves = DatWaves.FindNameEntityAll();
				waves.RemoveAll(x => x.ID == 0);
                waves.Insert(0, new NameEntity<int>(-1, "Все этапы"));
                    View.WavesList = waves;
                    View.SelectedWave = -1;

				// The status choices hold every OrderStatusCode value, each with its description
				// text.
				View.SetStuffOrderStatus(GetStuffOrderStatus().ToArray());
				FillHeader();
			}
		}

		private void FillHeader()
		{
            // One query returns counts per status, and a status missing from the result counts as
            // 0.
            var orderCounts = new WaveQueriesOrderCounts().Execute();

			View.RejectedOrdersCount = GetOrderCountByStatus(orderCounts, RBD.Client.Domain.StuffOrder.OrderStatusCode.Rejected);
			View.ClosedOrdersCount = GetOrderCountByStatus(orderCounts, RBD.Client.Domain.StuffOrder.OrderStatusCode.Closed);

			var waitingCount = GetOrderCountByStatus(orderCounts, RBD.Client.Domain.StuffOrder.OrderStatusCode.WaitingForConfirmation);
			View.WaitingForConfirmationOrdersCount = waitingCount;
			// Tells the messages service whether any order is waiting for confirmation.
			ServicesPresenter.MessagesService.WaveOrderWaitingForConfirmation(waitingCount > 0);
		}

		private int GetOrderCountByStatus(IEnumerable<OrderCountItem> orderCounts, RBD.Client.Domain.StuffOrder.OrderStatusCode orderStatus)
		{
			// Example: for Closed this finds the item whose integer code equals (int)Closed; if
			// there is none, the result is 0.
			var orderCountItem = orderCounts.FirstOrDefault(x => x.OrderStatusCode == (int)orderStatus);
			return orderCountItem != null ? orderCountItem.OrderCount : 0;
		}

		private void MessagesServiceOnOnWaveOrderDeleted(object sender, CustomEventArgs<Guid> customEventArgs)
		{
			var orderId = customEventArgs.Argument;

			var rows = View.DataSource;

            // An id that is not among the bound rows is ignored, but the view is still refreshed
            // and the header recounted.
            var row = rows.FirstOrDefault(x => x.Id == orderId);
            if (row != null)
            {
                rows.Remove(row);
            }

			View.RefreshData();
			FillHeader();

		}

		private void MessagesServiceOnOnWaveOrderChanged(object sender, CustomEventArgs<Guid> customEventArgs)
		{
			var orderGuid = customEventArgs.Argument;

			var rows = View.DataSource;

			// The changed order is reloaded by id; only the fields below are copied onto an
			// existing row, and its other properties keep their earlier values.
			var editedItem = new WaveOrderListQuery(orderGuid).ExecuteScalar();

			var row = rows.FirstOrDefault(x => x.Id == orderGuid);
			if (row != null)
			{
				row.Id = editedItem.Id;
                row.WaveCode = editedItem.WaveCode;
                row.SecurePacks = editedItem.SecurePacks;
				row.SecurePacks1 = editedItem.SecurePacks1;
				row.ReturnPacks = editedItem.ReturnPacks;
				row.OrderStatusCode = editedItem.OrderStatusCode;
			}
			else
			{
				// An order not yet among the bound rows is appended to them.
				rows.Add(editedItem);
			}

			View.RefreshData();
			FillHeader();

		}

		private IEnumerable<NameEntity<OrderStatusCode>> GetStuffOrderStatus()
		{
			foreach (OrderStatusCode orderStatus in Enum.GetValues(typeof(OrderStatusCode)))
				yield return new NameEntity<OrderStatusCode>(orderStatus, orderStatus.GetDescription());
		}

		private void ViewOnOpenDetail(object sender, EventArgs e)
		{
            // The detail is requested through the messages service with the selected row's id
            // instead of opening a form here.
            var stuffOrderId = View.SelectedRow.Id;
            ServicesPresenter.MessagesService.CallOpenWaveOrderDetail(stuffOrderId);
		}



		protected override IEnumerable<WaveOrderEntity> GetData()
		{
			// Fetches rows for the pager's current state, using the filter that SetupFilter stored
			// in the executor.
			return Executor.Get(Pager);
		}

		protected override void BuildList()
		{
			base.BuildList();
		    // The background full query starts only when the current page has rows.
		    if (View.DataSource.Any())
			{
				LoadFullData();
			}
		}

		protected override void PopulateInfo(ITabPageController pageController)
		{
		}

		/// <summary>
		/// This list is read-only: each of the base presenter's editing, row-selection and
		/// filter-panel operations below throws NotSupportedException.
		/// </summary>
		protected override bool SaveRecord()
		{
			throw new NotSupportedException();
		}
		protected override bool InsertRecord(WaveOrderEntity @record)
		{
			throw new NotSupportedException();
		}

		protected override bool DeleteRecord()
		{
			throw new NotSupportedException();
		}

		protected override bool Validate()
		{
			throw new NotSupportedException();
		}

		protected override WaveOrderEntity SelectedRow
		{
			get { throw new NotSupportedException(); }
		}

		protected override WaveOrderEntity CreateNewRow()
		{
			throw new NotSupportedException();
		}

		protected override void ClearFilter()
		{
			throw new NotSupportedException();
		}

		protected override void ShowFilter()
		{
			throw new NotSupportedException();
		}

		private string ReportName
		{
			get { return "WaveOrderListReport"; }
		}

		private void View_OnExport(object sender, EventArgs e)
		{
			// The rows bound to the view are sorted by QueryCode and passed to the report as the
			// "Items" data source before it is exported.
			ServicesPresenter.ReportingSerivce.AddDataSource("Items", View.DataSource.OrderBy(x => x.QueryCode)).LoadReport(ReportName).ExportReport("", "", AutomaticDeletingHeaders.ExportWithoutChanges);
		}
	}
}
