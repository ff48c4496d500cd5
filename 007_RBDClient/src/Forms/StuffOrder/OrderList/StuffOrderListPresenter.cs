/*
 * Drives the paged journal of stuff orders shown by the view. The constructor wires the view's
 * events, and loading the view fills the wave, technology, status and pack-volume controls. A
 * search copies the view's selections into the executor and reloads the pager from its first page.
 * Once a non-empty page is built, a background query with planning data fills extra figures into
 * rows already shown. Message-service notifications about changed or deleted orders update the
 * rows in place and recount the status header; wave and date choices cascade into the date,
 * subject and exam lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
using RBD.Client.Forms.Controls.MVP.StuffOrderExecutor;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    /// <summary>
    /// Only reads orders: the editing, filter and selected-row overrides of the paged base
    /// presenter throw, and the list is filled through the executor in GetData.
    /// </summary>
    public class StuffOrderListPresenter : PresenterSborPager<IStuffOrderList, Controls.ControlCommon.UserControlBase, StuffOrderListEntity>
    {
        public StuffOrderListPresenter(Type form) : base(form)
        {
            // SetupFilter and LoadFullData cast Executor to this type, so it must stay a
            // StuffOrderStandartExecutor.
            Executor = new StuffOrderStandartExecutor();


            ((IBaseOrderListSearch)View).OnOpenDetail += ViewOnOpenDetail;
            // Load subscribes to the message service and Disposed unsubscribes, so notifications
            // stop reaching this presenter once the view is gone.
            View.Load += View_Load;
            View.Disposed += View_Disposed;
            ((IBaseOrderListSearch)View).OnWaveChanged += View_OnWaveChanged;
            View.OnExamDateChanged += View_OnExamDateChanged;
            ((IBaseOrderListSearch)View).OnSearch += View_OnSearch;
            ((IBaseOrderListSearch)View).OnCreate += View_OnCreate;
            ((IBaseOrderListSearch)View).OnExport += View_OnExport;

        }

        private void View_OnCreate(object sender, EventArgs e)
        {
            // The dialog is modal and owned by the current view; this handler reloads nothing
            // itself.
            var presenter = new AddStuffOrderFormPresenter(typeof(AddStuffOrderForm));
            presenter.CurrentView.ShowDialog(CurrentView);
        }

        /// <summary>
        /// The order matters: the header counts are recounted, the filter is written into the
        /// executor, and only then does the pager go to page one, so the first page is queried with
        /// the new selections.
        /// </summary>
        private void View_OnSearch(object sender, EventArgs e)
        {
            FillHeader();
            SetupFilter();
            Pager.GotoFirstPage();
        }


        /// <summary>
        /// Отбор журнала: экзамены выбранных этапа и даты, статусы и технологии.
        /// </summary>
        private void SetupFilter()
        {
            // The view's current selections are stored on the executor, which GetData uses for
            // every later page.
            var executor = (StuffOrderStandartExecutor)Executor;
            executor.ExamGlobalIds = View.SelectedExams;
            executor.OrderStatusCodes = ((IBaseOrderListSearch)View).SelectedStuffOrderStatus;
            executor.TechnologyCodes = View.SelectedTechnologies;
        }

        /// <summary>
        /// Starts the background query for planning figures; BuildList calls it after each
        /// non-empty page.
        /// </summary>
        private void LoadFullData()
        {
            var worker = new BackgroundWorker();
            worker.DoWork += _worker_DoWork;
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            // A new executor carrying the pager's current filter is handed to the worker, so the
            // background query uses that filter without sharing an instance with the pager.
            var current = (StuffOrderStandartExecutor)Executor;
            worker.RunWorkerAsync(new StuffOrderStandartExecutor { ExamGlobalIds = current.ExamGlobalIds, OrderStatusCodes = current.OrderStatusCodes, TechnologyCodes = current.TechnologyCodes });
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the rows keep the values from the paged query and the view is not told
            // that planning data has loaded.
            if (e.Error != null)
            {
                return;
            }
            // The result covers every order matching the filter, not just the page, so rows are
            // matched by Id. With 20 rows shown and 300 returned, only the 20 matches are updated
            // and the rest are ignored.
            var res = (StuffOrderListEntity[])e.Result;
            foreach (var item in res)
            {
                var current = View.DataSource.FirstOrDefault(x => x.Id == item.Id);
                if (current != null)
                {
                    // Only these three figures are copied; every other column keeps the value from
                    // the paged query.
                    current.DistributedPeopleRegion = item.DistributedPeopleRegion;
                    current.DistributedPeopleStation = item.DistributedPeopleStation;
                    current.RegisteredPeople = item.RegisteredPeople;
                }
            }


            View.PlanningDataLoaded();
        }

        /// <summary>
        /// Held by _worker_DoWork and View_Load, so the background query and the view's initial
        /// setup never run at the same time.
        /// </summary>
        private readonly object _lock = new object();

        private void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // While a query holds the lock, a second worker started by a quick page change waits
            // here.
            lock (_lock)
            {
                var executor = (StuffOrderStandartExecutor)e.Argument;
                // Null filter arrays become empty arrays before the query runs. WithPlanningData
                // asks the query for the distribution and registration figures that
                // worker_RunWorkerCompleted copies.
                e.Result = new StuffOrderListQuery()
                                  {
                                      ExamGlobalIds = executor.ExamGlobalIds ?? new int[0],
                                      OrderStatusCodes = executor.OrderStatusCodes ?? new OrderStatusCode[0],
                                      TechnologyCodes = executor.TechnologyCodes ?? new int[0],
                                      WithPlanningData = true,
                                  }.Execute();
            }

        }

        /// <summary>
        /// Removes the same handlers View_Load added.
        /// </summary>
        private void View_Disposed(object sender, EventArgs e)
        {
            ServicesPresenter.MessagesService.OnStuffOrderChanged -= MessagesService_OnStuffOrderChanged;
            ServicesPresenter.MessagesService.OnStuffOrderDeleted -= MessagesService_OnStuffOrderDeleted;

        }

        private void View_Load(object sender, EventArgs e)
        {
            lock (_lock)
            {
                // The handlers are attached once per load; View_Disposed removes them.
                ServicesPresenter.MessagesService.OnStuffOrderChanged += MessagesService_OnStuffOrderChanged;
                ServicesPresenter.MessagesService.OnStuffOrderDeleted += MessagesService_OnStuffOrderDeleted;

                var waveNames = DatWaves.FindNameEntityAll();
                // A leading entry with ID -1 stands for all stages, and -1 is selected at first,
                // so the list opens unrestricted by wave.
                waveNames.Insert(0, new NameEntity<int> { Name = "Все этапы", ID = -1 });
                ((IBaseOrderListSearch)View).WavesList = waveNames;
                ((IBaseOrderListSearch)View).SelectedWave = -1;

                var rbdcTechnologies = Domain.Base.RbdcDictionary<Domain.Dictionaries.RbdcExamTechnologies>.FindNameEntityAll();

                View.SetTechnologies(rbdcTechnologies);
                ((IBaseOrderListSearch)View).SetStuffOrderStatus(GetStuffOrderStatus().ToArray());
                View.SetupPackVolumeColumns(ScpExamParam.PackVolumes);
                FillHeader();
                View.IsDistribGia9 = ServicesPresenter.ConfigService.IsDistribGia9;
            }
        }
        /// <summary>
        /// A single counts query feeds all three header counters.
        /// </summary>
        private void FillHeader()
        {
            
            var orderCounts = new StuffOrderCounts().Execute();
            ((IBaseOrderListSearch)View).RejectedOrdersCount = GetOrderCountByStatus(orderCounts,OrderStatusCode.Rejected);

            ((IBaseOrderListSearch) View).ClosedOrdersCount = GetOrderCountByStatus(orderCounts, OrderStatusCode.Closed);

            var waitingForConfirmationOrdersCount = GetOrderCountByStatus(orderCounts, OrderStatusCode.WaitingForConfirmation);
            ((IBaseOrderListSearch)View).WaitingForConfirmationOrdersCount = waitingForConfirmationOrdersCount;
            // The message service learns whether any order awaits confirmation, so other parts
            // subscribed to it can react to the count.
            ServicesPresenter.MessagesService.StuffOrderWaitingForConfirmation(waitingForConfirmationOrdersCount > 0);
        }

        /// <summary>
        /// Returns 0 when the status has no row. If the counts hold only Closed = 5, asking for
        /// Rejected gives 0 and Closed gives 5.
        /// </summary>
        private int GetOrderCountByStatus(IEnumerable<OrderCountItem> orderCounts, OrderStatusCode orderStatus)
        {
            var orderCount = orderCounts.FirstOrDefault(x => x.OrderStatusCode == (int)orderStatus);
            return orderCount!=null?orderCount.OrderCount:0;
        }

        /// <summary>
        /// The deleted order is removed from the shown rows if present; the grid is refreshed and
        /// the header recounted either way.
        /// </summary>
        private void MessagesService_OnStuffOrderDeleted(object sender, CustomEventArgs<Guid> e)
        {
            var items = View.DataSource;
            var order = items.FirstOrDefault(x => x.Id == e.Argument);
            if(order!=null)
            {
                items.Remove(order);
            }
            ((IBaseOrderListSearch)View).RefreshData();
            FillHeader();
        }

        /// <summary>
        /// Yields one entry per OrderStatusCode value in enum order, named by its description.
        /// </summary>
        private IEnumerable<NameEntity<OrderStatusCode>> GetStuffOrderStatus()
        {
            var enumerator = Enum.GetValues(typeof(OrderStatusCode)).GetEnumerator();
            while (enumerator.MoveNext())
            {
                var item = enumerator.Current;
                var value = (OrderStatusCode)item;

                yield return new NameEntity<OrderStatusCode> { ID = value, Name = value.GetDescription() };
            }
        }

        /// <summary>
        /// Reloads the single order by Id. A shown row is updated field by field so the same object
        /// stays bound to the grid; otherwise the loaded order is appended to the shown rows.
        /// </summary>
        private void MessagesService_OnStuffOrderChanged(object sender, CustomEventArgs<Guid> e)
        {
            var items = View.DataSource;
            var resOrder = new StuffOrderListQuery(e.Argument).ExecuteScalar();
            var order = items.FirstOrDefault(x => x.Id == e.Argument);
            if (order != null)
            {

                order.OrderStatusCode=resOrder.OrderStatusCode;
                order.OrderTypeCode = resOrder.OrderTypeCode;
                order.Quantity1 = resOrder.Quantity1;
                order.Quantity2 = resOrder.Quantity2;
                order.RegionQueryType = resOrder.RegionQueryType;
                order.StationCount = resOrder.StationCount;
                order.Code = resOrder.Code;
                order.DistributedPeopleRegion = resOrder.DistributedPeopleRegion;
                order.DistributedPeopleStation = resOrder.DistributedPeopleStation;
                order.ExamDate = resOrder.ExamDate;
                order.ExamGlobalId = resOrder.ExamGlobalId;



            }
            else
            {
                items.Add(resOrder);
            }
            ((IBaseOrderListSearch)View).RefreshData();
            // The status may have changed, so the header counts are requested again.
            FillHeader();
        }

        private void ViewOnOpenDetail(object sender, EventArgs e)
        {
            // The Id of the view's selected row goes to the message service, which handles opening
            // the order's detail.
            var id = View.SelectedRow.Id;
            ServicesPresenter.MessagesService.CallOpenStuffOrderDetail(id);
        }

        #region Методы для отчетов

        /// <summary>
        /// The report layout that View_OnExport loads by this name.
        /// </summary>
        private string ReportName
        {
            get { return "StuffOrderListReport"; }
        }

        #endregion



        #region Export button
        void View_OnExport(object sender, EventArgs e)
        {
            // Exports the rows currently in the view, sorted by Code, under the data source name
            // "Items" the report uses.
            ServicesPresenter.ReportingSerivce
                .AddDataSource("Items", View.DataSource.OrderBy(x => x.Code))
                .LoadReport(ReportName)
                .ExportReport("", "", AutomaticDeletingHeaders.ExportWithoutChanges);
        }


        #endregion


        /// <summary>
        /// The executor returns the page the Pager points to, filtered by what SetupFilter stored.
        /// </summary>
        protected override IEnumerable<StuffOrderListEntity> GetData()
        {
            return Executor.Get(Pager);
        }

        /// <summary>
        /// Planning data is requested only when the page has rows, so an empty search starts no
        /// background query.
        /// </summary>
        protected override void BuildList()
        {
            base.BuildList();
            if (View.DataSource.Any())
            {
                LoadFullData();
            }
        }
        /// <summary>
        /// No detail tab is filled from the journal; opening an order goes through the message
        /// service instead.
        /// </summary>
        protected override void PopulateInfo(ITabPageController pageController)
        {
        }


        protected override bool SaveRecord()
        {
            throw new NotImplementedException();
        }

        protected override bool InsertRecord(StuffOrderListEntity record)
        {
            throw new NotImplementedException();
        }

        protected override bool DeleteRecord()
        {
            throw new NotImplementedException();
        }

        protected override bool Validate()
        {
            throw new NotImplementedException();
        }

        protected override StuffOrderListEntity SelectedRow
        {
            get { throw new NotImplementedException(); }
        }

        protected override StuffOrderListEntity CreateNewRow()
        {
            throw new NotImplementedException();
        }

        protected override void ClearFilter()
        {
            throw new NotImplementedException();
        }

        protected override void ShowFilter()
        {
            throw new NotImplementedException();
        }

        #region Работа с датой

        /// <summary>
        /// Takes the selected wave's exams, leaving out those with TestTypeCode 4, and rebuilds the
        /// date list, then the subjects for the selected date, then the exam ids for the selected
        /// subjects.
        /// </summary>
        private void View_OnWaveChanged(object sender, EventArgs e)
        {
            var item = DatExams.FindAll().Where(x => x.TestTypeCode != 4 && x.WaveCode == ((IBaseOrderListSearch)View).SelectedWave).ToList();

            // даты
            View.ExamDates = item.Select(x => x.ExamDate).Distinct().Select(x => (INameEntity<string>)new NameEntity<string>(x, x)).ToList();


            // предметы
            var subjects = item.Where(x => x.ExamDate == View.SelectedDate).Select(x => x.SubjectCode).Distinct().Select(
                subject => new NameEntity<int>
                    {
                        ID = subject.SubjectCode,
                        Name = subject.SubjectCodeName
                    }).ToArray();

            View.SubjectsList = subjects.Cast<INameEntity<int>>().ToList();
            
            // экзамены
            View.SetExam(DatExams.FindAll().Where(x => x.TestTypeCode != 4 &&
                                                       x.WaveCode == ((IBaseOrderListSearch)View).SelectedWave &&
                                                       x.ExamDate == View.SelectedDate &&
                                                       View.SelectedSubject.Contains(x.SubjectCode.SubjectCode)).
                             Select(x => x.ExamGlobalID).ToArray());
        }

        /// <summary>
        /// Same cascade as View_OnWaveChanged without rebuilding dates: the selected wave and date
        /// give the subject list, and all exams on that date are passed to the view without
        /// narrowing by subject.
        /// </summary>
        private void View_OnExamDateChanged(object sender, EventArgs e)
        {
            var item = DatExams.FindAll().Where(x => x.TestTypeCode != 4 && x.WaveCode == ((IBaseOrderListSearch)View).SelectedWave && x.ExamDate == View.SelectedDate).ToList();

            // предметы
            var subjects = item.Select(x => x.SubjectCode).Distinct().Select(
                subject => new NameEntity<int>
                {
                    ID = subject.SubjectCode,
                    Name = subject.SubjectCodeName
                }).ToArray();

            View.SubjectsList = subjects.Cast<INameEntity<int>>().ToList();

            // экзамены
            View.SetExam(DatExams.FindAll().Where(x => x.TestTypeCode != 4 && x.WaveCode == ((IBaseOrderListSearch)View).SelectedWave && x.ExamDate == View.SelectedDate).Select(x => x.ExamGlobalID).ToArray());
        }

        #endregion
    }
}
