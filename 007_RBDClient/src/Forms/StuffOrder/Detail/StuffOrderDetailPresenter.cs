/*
 * Loads an order of exam materials with its per-station detail rows, shows the header, totals and
 * rows in the view, and writes the user's edits back to the database. View_Load picks a data
 * provider from the order and reads the detail rows, keeping cloned copies and a hash string of
 * them as the baseline. It then queries the totals of every order for the same exam. Saving first
 * compares the stored hash with a fresh server read to catch concurrent edits. It then writes,
 * inside a transaction, only the rows that differ from the clones, and resets the baseline. For
 * network-delivery orders a recommended quantity is computed from per-station auditorium and
 * participant counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Components;
using RBD.Client.Domain.Dictionaries;
using RBD.Client.Domain.StuffOrder;
using RBD.Common.Enums;
using Castle.ActiveRecord.Queries;
using RBD.Client.Forms.StuffOrder.Detail.Providers;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder.Extensions;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;
using RBD.Client.Services;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    public class StuffOrderDetailPresenter : OrderDetailPresenterBase<IStuffOrderDetail, StuffOrderListEntity>
    {
        /// <summary>
        /// Current detail rows as bound to the view; GetChangedItems compares them field by field
        /// with _initialEntities to decide what SaveChanges writes.
        /// </summary>
        private StuffOrderDetailEntity[] _stuffOrderDetails;
        /// <summary>
        /// Totals of the orders for this exam; FillTotals leaves out the row of this order (by
        /// OrderId) and rejected orders before adding the others to the view figures.
        /// </summary>
        private StuffOrderTotalsEntity[] _stuffOrderTotals;
        /// <summary>
        /// Chosen from the order in View_Load and needed by LoadDataFromServer, LoadData,
        /// CheckRevisionData and FillData, so none of them can run before View_Load.
        /// </summary>
        private IStuffOrderProvider _detailDataProvider;
        /// <summary>
        /// Clones of the rows taken at each server load and after each save; a row counts as
        /// changed only if a clone with the same StationId exists and differs.
        /// </summary>
        private List<StuffOrderDetailEntity> _initialEntities;

        /// <summary>
        /// Flags preselected for new by-station orders; CheckAndSaveChanges ORs them into one mask,
        /// and a row with any one of these flags passes the mask check.
        /// </summary>
        private readonly StationFlags[] _stuffOrkerByStationStationFlags = new[]
                                                                               {
                                                                                   StationFlags.IsDangerousGoods,
                                                                                   StationFlags.IsDutyInaccessible,
                                                                                   StationFlags.ForSupervisors
                                                                               };

        /// <summary>
        /// Only the id is stored here; Order itself is filled by View_Load's query branch.
        /// </summary>
        public StuffOrderDetailPresenter(Type form, Guid orderId)
            : base(form)
        {
            OrderId = orderId;
            View.OnCalcRecomQuery += View_OnCalcRecomQuery;
        }

        /// <summary>
        /// OrderId starts as the list entity's id; for a new order GetStuffOrder later replaces it
        /// with the id of the created group.
        /// </summary>
        public StuffOrderDetailPresenter(Type form, StuffOrderListEntity stuffOrder)
            : base(form)
        {
            Order = stuffOrder;
            OrderId = stuffOrder.Id;
            View.OnCalcRecomQuery += View_OnCalcRecomQuery;
        }

        /// <summary>
        /// Acts only for by-region orders after the user confirms. The result goes into the first
        /// detail row only, and the totals are then refreshed. An empty row array or a failed
        /// calculation throws, and the message is shown.
        /// </summary>
        private void View_OnCalcRecomQuery(object sender, EventArgs e)
        {
            if (Order.RegionQueryType == RegionQueryTypeCode.ByRegion)
			{
				if (View.ShowConfirmYesNoMessage("Рекомендуемое количество ЭМ будет пересчитано. Продолжить?", "Подтверждение"))
				{
					try
					{
						var detailEntity = _stuffOrderDetails.First();
						detailEntity.RecomQuery = GetRegionZakaz();
						View.RefreshData();
						FillTotals(Order);
					}
					catch (Exception exception)
					{
						View.ShowErrorMessage(exception.Message);
					}
				}
			}
        }

        /// <summary>
        /// Sums a per-station need plus reserve, adds a figure for the first row without a station,
        /// then adds 20% rounded up. Example with PackVolume2 = 5: a station with 45 participants
        /// in 3 auditoriums gives an average of 15, PotrebnostAuditorii 3, PotrebnostPak 9 and
        /// reserve 9, for 18. A stationless row with 7 participants gives 3. Then 21 + ceil(4.2) =
        /// 26. A PackVolume2 of zero makes the decimal division throw.
        /// </summary>
        private Int32 GetRegionZakaz()
        {
            var regionQueryStations = new StuffOrderRegionDataForCalcOrderQuery(Order.ExamGlobalId).Execute();
            var data =
                regionQueryStations.
                    Where(x => x.StationId.HasValue).
                    Select(x => new
				                    {
                                        AuditoriumCount = Order.TechnologyCode == 8 ? x.PrepareAuditoriumCount : x.AuditoriumCount, 
                                        x.ParticipantCount
				                    });

            // An auditorium count of zero yields an average of 0 rather than a division by zero.
            var data1 = data.Select(
                x => new
                         {
                             ParticipantInAuditroiumAvg = x.AuditoriumCount == 0 ? 0 : (Int32)Math.Ceiling((Decimal)x.ParticipantCount / (Decimal)x.AuditoriumCount),
                             x.AuditoriumCount,
                             x.ParticipantCount
                         });

            var data2 = data1.Select(
                x => new
                         {
                             PotrebnostAuditorii = (Int32)Math.Ceiling((Decimal)x.ParticipantInAuditroiumAvg / (Decimal)Order.PackVolume2),
                             x.AuditoriumCount,
                             x.ParticipantCount
                         });

            var data3 = data2.Select(
                x =>
                    {
                        // With fewer participants than auditoriums, each participant counts as
                        // one, e.g. 2 participants in 3 auditoriums gives 2; otherwise
                        // PotrebnostAuditorii is multiplied by the auditorium count.
                        var PotrebnostPak = x.ParticipantCount < x.AuditoriumCount
                                                ? x.ParticipantCount
                                                : x.PotrebnostAuditorii*x.AuditoriumCount;
                        return new
                                   {
                                       PotrebnostPpe = PotrebnostPak,
                                       RezervPpe = Math.Max(PotrebnostPak, 2)
                                   };
                    });

            var recomquery = data3.Sum(x => x.PotrebnostPpe + x.RezervPpe);

            var recomqueryForExcessPerson = 0;
            // Only the first row lacking a StationId is used; rows lacking a StationId were
            // already left out of the station sum above.
            var obPpe = regionQueryStations.FirstOrDefault(x => !x.StationId.HasValue);


            if (obPpe != null)
            {
                // Participants are divided by PackVolume2 and rounded up, then multiplied by 1.5
                // and rounded up again, e.g. 7 and 5 give 2, then 3.
                var ob = (Int32)Math.Ceiling((Int32)Math.Ceiling((Decimal)obPpe.ParticipantCount / (Decimal)Order.PackVolume2) * 1.5);
                recomqueryForExcessPerson = ob;
            }

            // 20% of the sum, rounded up: 21 gives ceil(4.2) = 5.
            var reserv = (Int32)Math.Ceiling((recomquery + recomqueryForExcessPerson) * 0.2);

            var recomendcount = recomquery + recomqueryForExcessPerson + reserv;
            
            return recomendcount;
        }

        /// <summary>
        /// Fetches the group (or, for an unsaved order, creates one via GetStuffOrder) and deletes
        /// it inside a transaction; the deletion notice is sent only after the scope is disposed.
        /// </summary>
        protected override void DeleteOrder()
        {
            ScpRegionQueryGroup stuffOrder;
            using (var ts = new TransactionScope())
            {
                stuffOrder = GetStuffOrder();
                stuffOrder.Delete();
            }
            MessagesService.StuffOrderDeleted(OrderId);
        }

        /// <summary>
        /// For a new order, pack volumes and the technology name come from the exam parameters.
        /// Otherwise Order is re-read from the server, and the load throws if the order no longer
        /// exists. The provider must be set before LoadDataFromServer. LoadData must fill the rows
        /// and totals before the automatic recalculation below uses them.
        /// </summary>
        protected override void View_Load(object sender, EventArgs e)
		{
            if (IsNewOrder())
            {
                var stuffOrderParam = ScpExamParam.Find(Order.ExamGlobalId, Order.TechnologyCode);

                Order.PackVolume1 = stuffOrderParam.PackVolume1;
                Order.PackVolume2 = stuffOrderParam.PackVolume2;
                Order.TechnologyName = RbdcExamTechnologies.TryFind(Order.TechnologyCode).Name;
            }
            else
            {
                Order = new StuffOrderListQuery(OrderId).ExecuteScalar();
                if (Order == null)
                {
                    throw new ApplicationException(string.Format("Не найден заказ (ID={0})", OrderId));
                }
            }

            View.AreaIds = new Guid[0];
            View.GovernmentIds = new Guid[0];
            _detailDataProvider = StuffOrderProviderFactory.GetProvider(Order);
            LoadDataFromServer();
            LoadData();

            // The recommended quantity is filled automatically only for an unsaved, new, common
            // network-delivery order. Unlike the button handler, failures here are not caught.
            if (Order.IsNew && Order.OrderStatusCode == OrderStatusCode.New && TechnologyHelper.IsNetworkDelivery(Order.TechnologyCode) && Order.OrderTypeCode == OrderTypeCode.Common)
            {
                var stuffOrderDetail = _stuffOrderDetails.First();
                stuffOrderDetail.RecomQuery = GetRegionZakaz();
                View.RefreshData();
                FillTotals(Order);
            }
        }

        /// <summary>
        /// Replaces the rows and resets both baselines, so edits held in the discarded array stop
        /// counting as unsaved.
        /// </summary>
        private void LoadDataFromServer()
        {
            _stuffOrderDetails = _detailDataProvider.GetDetails(Order.ExamGlobalId);
            _initialEntities = _stuffOrderDetails.Select(x => (StuffOrderDetailEntity)x.Clone()).ToList();
            OrderHashString = _stuffOrderDetails.GetHashString();
        }

        /// <summary>
        /// Additional orders let the provider process reserved packs on the rows before anything is
        /// shown. Totals are then re-queried, and the header, totals and grid are filled in that
        /// order.
        /// </summary>
        private void LoadData()
        {
            Int32 examGlobalId = Order.ExamGlobalId;

            if (Order.OrderTypeCode == OrderTypeCode.Additional)
            {
                _detailDataProvider.ProcessingReservedPacks(_stuffOrderDetails);
            }

            _stuffOrderTotals = new StuffOrderTotalsQuery(examGlobalId).Execute();
            // FirstOrDefault returns null when the exam has no totals row, and FillHeader then
            // reads properties of that null.
            var examTotals = new ExamamineTotalsQuery(examGlobalId).Execute().FirstOrDefault();

            FillHeader(Order, examTotals);
            FillTotals(Order);
            FillData();
            SetupView();
        }

        private void SetupView()
        {
            View.CanWrite = Order.OrderStatusCode.CanEdit();
            View.DeleteAvailable = (!Order.IsNew && (Order.OrderStatusCode == OrderStatusCode.New));
            // Recalculation is offered only while the order is new or awaiting confirmation, uses
            // network delivery and is a common order; the same three conditions guard the
            // automatic fill in View_Load.
            View.CalcRecomQueryAvailable = (((Order.OrderStatusCode == OrderStatusCode.New) || (Order.OrderStatusCode == OrderStatusCode.WaitingForConfirmation)) && TechnologyHelper.IsNetworkDelivery(Order.TechnologyCode) && Order.OrderTypeCode == OrderTypeCode.Common);

            if (Order.RegionQueryType == RegionQueryTypeCode.ByStation)
            {
                // Saved by-station orders list only stations with packs, while new ones list all
                // stations and start with the three default flags selected.
                View.OnlyStationsWithPack = !Order.IsNew;
                var stationFlags = GetFilterStationFlags().ToArray();

                View.SetStationFlags(stationFlags);
                if (Order.IsNew)
                {
                   
                    View.SelecteStationFlags = _stuffOrkerByStationStationFlags;
                }
            }

            View.SetupView(Order.RegionQueryType, Order.OrderTypeCode, Order.TechnologyCode, Order.PackVolume1,
                           Order.PackVolume2, Order.IsAdditionalData);
        }

        /// <summary>
        /// Rows with a zero TotalPackVolume are left out. Declining or failing the save produces no
        /// report. Totals are re-queried after saving so the report includes the just-saved
        /// quantities.
        /// </summary>
        protected override void View_OnReport(object sender, EventArgs e)
        {
            var stuffOrderDetails = _stuffOrderDetails.Where(x => x.TotalPackVolume != 0).ToArray();

            var saveSucsessful = SaveChangesBeforeShowReport();

                if (!saveSucsessful) return;

            _stuffOrderTotals = new StuffOrderTotalsQuery(Order.ExamGlobalId).Execute();

            var manager = new StuffOrderReportManager(Order, stuffOrderDetails, _stuffOrderTotals);
            manager.GenerateReport();
        }

        /// <summary>
        /// Same sequence as the report handler but ends in an export.
        /// </summary>
        protected override void View_OnExport(object sender, EventArgs e)
        {
			var stuffOrderDetails = _stuffOrderDetails.Where(x => x.TotalPackVolume != 0).ToArray();

            var saveSucsessful = SaveChangesBeforeShowReport();

            if (!saveSucsessful) return;

			_stuffOrderTotals = new StuffOrderTotalsQuery(Order.ExamGlobalId).Execute();

			var manager = new StuffOrderReportManager(Order, stuffOrderDetails, _stuffOrderTotals);
			manager.ExportReport();
        }

        /// <summary>
        /// Every call on a new order creates a group record and switches OrderId to its id.
        /// SaveChanges, FillTotals and the change notices then use that id.
        /// </summary>
        protected ScpRegionQueryGroup GetStuffOrder()
        {
            if (Order.IsNew)
            {
                var stuffOrder = ScpRegionQueryGroup.CreateStuffOrder(Order.ExamGlobalId,
                    Order.OrderStatusCode, Order.OrderTypeCode,
                    Order.RegionQueryType, Order.TechnologyCode);

                OrderId = stuffOrder.Id;
                return stuffOrder;
            }
            else
                return ScpRegionQueryGroup.Find(OrderId);
        }

        /// <summary>
        /// Returns true only when the server rows still hash to OrderHashString. On a mismatch it
        /// always returns false, so no save happens in that call. If the user accepts, local edits
        /// are collected, the server rows are reloaded, and the four quantity fields are reapplied
        /// to rows with the same StationId. The view is then refilled, which leaves those edits
        /// unsaved against the new baseline so the user can save again.
        /// </summary>
        private bool CheckRevisionData()
        {
            StuffOrderDetailEntity[] newOrderDetails;

            using (var item = new WaitCursor())
            {
                newOrderDetails = _detailDataProvider.GetDetails(Order.ExamGlobalId);

                if (OrderHashString != newOrderDetails.GetHashString())
                {
                    var result = View.ShowConfirmMessage("Сохранение невозможно, заявка была изменена другим пользователем. Получить изменённые данные?");
                    if (result)
                    {
                        // Must be materialised before LoadDataFromServer, which replaces both
                        // collections that GetChangedItems compares.
                        var changedItems = GetChangedItems().ToArray();

                        LoadDataFromServer();

                        foreach (var changedItem in changedItems)
                        {
                            var item1 = _stuffOrderDetails.FirstOrDefault(x => x.StationId == changedItem.StationId);

                            if (item1 != null)
                            {
                                item1.Quantity1 = changedItem.Quantity1;
                                item1.Quantity2 = changedItem.Quantity2;
                                item1.RecomQuery = changedItem.RecomQuery;
                                item1.ManualQuery = changedItem.ManualQuery;
                            }
                        }

                        LoadData();
                    }

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Lazy: the comparison runs at enumeration time against whatever _stuffOrderDetails and
        /// _initialEntities hold then. Only Quantity1, Quantity2, RecomQuery and ManualQuery are
        /// compared, and rows without a matching clone are never yielded.
        /// </summary>
        private IEnumerable<StuffOrderDetailEntity> GetChangedItems()
        {
            foreach (var item in _stuffOrderDetails)
            {
                var changedItem = _initialEntities.FirstOrDefault(x => x.StationId == item.StationId);
                if (changedItem != null)
                {
                    if (changedItem.Quantity1 != item.Quantity1
                        || changedItem.Quantity2 != item.Quantity2
                        || changedItem.RecomQuery != item.RecomQuery
                        || changedItem.ManualQuery != item.ManualQuery
                        )
                    {
                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Within one transaction it saves the group's status (when given) and comment, then
        /// updates, removes or adds one region query per changed row. Afterwards it resets the
        /// baseline and announces the change. A null statusCode keeps the stored status.
        /// </summary>
        private void SaveChanges(OrderStatusCode? statusCode)
        {
            using (var ts = new TransactionScope())
            using (var wc = new WaitCursor())
            {
                var stuffOrder = GetStuffOrder();
                if (statusCode.HasValue)
                {
                    stuffOrder.OrderStatusCode = statusCode.Value;
                }
                stuffOrder.Comment = View.Comment;

                stuffOrder.Save();

                var regionQueries = ScpRegionQuery.FindAllByGroupId(stuffOrder.Id);

                foreach (var item in GetChangedItems())
                {
                    var stationId = item.StationId;
                    var quantity1 = item.Quantity1;
                    var quantity2 = item.Quantity2;
                    var pv1 = item.PackVolume1;
                    var pv2 = item.PackVolume2;
                    var recomQuery = item.RecomQuery;
                    var manualQuery = item.ManualQuery;

                    if (TechnologyHelper.IsNetworkDelivery(Order.TechnologyCode))
                    {
                        // For network delivery the stored Quantity2 is the recommended plus manual
                        // amount, e.g. 26 + 4 = 30, whatever the row's own Quantity2.
                        quantity2 = recomQuery + manualQuery;
                    }

                    var consigneeAdressId = item.ConsigneeAdressId;


                    // A by-region order uses the group's first region query for every row; a
                    // by-station order looks up the query whose station matches the row.
                    ScpRegionQuery regionQuery = regionQueries.FirstOrDefault();

                    if (stuffOrder.RegionQueryTypeCode == RegionQueryTypeCode.ByStation)
                    {
                        regionQuery =
                            regionQueries.Where(x => x.StationQuery != null)
                                         .FirstOrDefault(x => (x).StationQuery.Station.Id == stationId);
                    }

                    if (regionQuery != null)
                    {
                        // Both quantities at zero remove the query; using absolute values means 3
                        // and -3 sum to 6 and are kept.
                        if (Math.Abs(quantity1) + Math.Abs(quantity2) == 0)
                        {
                            stuffOrder.RemoveRegionQuery(regionQuery);
                        }
                        else
                        {
                            var exam =
                                ScpExamQuery.FindAllByProperty("RegionQuery", regionQuery).FirstOrDefault();

                            // A region query without its exam record rolls the transaction back
                            // and throws; CheckAndSaveChanges catches this and shows the message.
                            if (exam == null)
                            {
                                var message = string.Format("Ненайдена запись в scp_ExamQueries (StationID={0})",
                                                          stationId);
                                ts.VoteRollBack();
                                throw new ApplicationException(message);
                            }

                            exam.Quantity1 = quantity1;
                            exam.Quantity2 = quantity2;
                            exam.RecomQuery = recomQuery;
                            exam.ManualQuery = manualQuery;
                            // Materials sent, e.g. 2 packs of 15 and 3 of 5 give 2*15 + 3*5 = 45.
                            exam.SendedQuantity = quantity1 * pv1 + quantity2 * pv2;
                            exam.Save();

                            if (consigneeAdressId != null)
                                regionQuery.ConsigneeAddress = RbdCurrentRegionAddress.TryFind(consigneeAdressId);
                            regionQuery.Packs = quantity1 + quantity2;

                            regionQuery.Save();
                        }
                    }
                    else
                    {
                        // No existing query: a new detail is added only if some quantity is
                        // non-zero.
                        if (quantity1 != 0 || quantity2 != 0)
                        {
                            stuffOrder.AddDetail(stationId, quantity1, quantity2, pv1, pv2, consigneeAdressId, recomQuery, manualQuery);
                        }
                    }
                }
            }

            // Runs after the transaction scope ends; the new baseline stops
            // SaveChangesBeforeClosed from asking again for the same data.
            OrderHashString = _stuffOrderDetails.GetHashString();
            _initialEntities = _stuffOrderDetails.Select(x => (StuffOrderDetailEntity)x.Clone()).ToList();

            MessagesService.StuffOrderChanged(OrderId);
        }

        /// <summary>
        /// Compares the normalised exam date with today's date from DateTimeService; an exam
        /// without a date is never in the past.
        /// </summary>
        private bool IsExamInThePast(Int32 examGlobalId)
        {
            var exam = DatExams.Find(examGlobalId);
            return exam.ExamDateNormalize.HasValue
                   && exam.ExamDateNormalize.Value < DateTimeService.Now.Date;
        }

        /// <summary>
        /// Returns whether the form may close. A past exam or an unchanged hash closes without
        /// asking. Cancel keeps the form open, No closes and drops the edits, and Yes closes only
        /// if the save succeeds.
        /// </summary>
        public bool SaveChangesBeforeClosed()
        {
            if (IsExamInThePast(Order.ExamGlobalId)) return true;

            if (OrderHashString != _stuffOrderDetails.GetHashString())
            {
                var message = string.Format("Сохранить изменения в заявке{0}?", Order.IsNew ? string.Empty : string.Format(" №{0}", Order.Code));
                RbdDialogResult result = View.ShowYesNoCancelDialog(message, "Подтверждение");

                if (result == RbdDialogResult.Cancel) return false;

                if (result == RbdDialogResult.Yes)
                {
                    if (!CheckAndSaveChanges(View.OrderStatusCode)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// No Cancel option here: declining or a failed save returns false, and the report or
        /// export is then skipped.
        /// </summary>
        public bool SaveChangesBeforeShowReport()
        {
            if (OrderHashString != _stuffOrderDetails.GetHashString())
            {
                var message = "Перед экспортом печатной формы необходимо выполнить сохранение изменений в заявке. Сохранить заявку?";
                var result = View.ShowConfirmYesNoMessage(message, "Подтверждение");

                if (!result) return false;

                    if (!CheckAndSaveChanges(View.OrderStatusCode)) return false;

            }
            return true;
        }

        /// <summary>
        /// A non-editable status returns true without saving. The checks run in order: past exam,
        /// all rows empty, a flag check that only warns, then the concurrency check and the save.
        /// Any exception from the last two is logged, shown and turns into false.
        /// </summary>
        protected override bool CheckAndSaveChanges(OrderStatusCode statusCode)
        {
            string errorMessage;

            if (!Order.OrderStatusCode.CanEdit())
            {
                return true;
            }

            if (IsExamInThePast(Order.ExamGlobalId))
            {
                errorMessage = "Экзамен, на который создана заявка, уже прошел. Внесение изменений в заявку недоступно.";
                View.ShowWarningMessage(errorMessage);
                return false;
            }

            // An empty row array also fails here, since All is true on an empty sequence.
            if (_stuffOrderDetails.All(x => x.TotalPackVolume + x.TotalPackNetworkDeliveryVolume == 0))
            {
                errorMessage = "Заявка не содержит данных. Перед сохранением заявки введите изменения в заказ ЭМ.";
                View.ShowWarningMessage(errorMessage);
                return false;
            }

            var exam = DatExams.Find(Order.ExamGlobalId);

            if (exam.ExamDateNormalize.HasValue && exam.ExamDateNormalize.Value < DateTimeService.Now.Date)
            {
                View.ShowWarningMessage("Выбранный экзамен уже прошел. Для создания заявки укажите другую дату.");
                return false;
            }

            // Starts from the zero flag value and ORs in the three defaults; a row passes if it
            // shares at least one bit with this mask.
            var stationFlags = new StationFlags();
            _stuffOrkerByStationStationFlags.Do(x => stationFlags |= x);

            // Only rows with packs are checked, and a failure just warns: saving continues
            // afterwards.
            if (Order.RegionQueryType == RegionQueryTypeCode.ByStation && _stuffOrderDetails.Where(x=>x.TotalPackVolume>0).Any(x => (x.StationFlags & stationFlags) == 0))
            {
                errorMessage =
                    "В списке ППЭ, на которые сделали заказ ЭМ, присутствуют не только ППЭ с признаками, для которых возможен заказ бумажных ЭМ.";
                View.ShowWarningMessage(errorMessage);
            }


            try
            {
                if (!CheckRevisionData()) return false;

                SaveChanges(statusCode);
                // GetStuffOrder set OrderId to the created group's id during the save; it is
                // copied back to the list entity here.
                if (Order.IsNew) Order.Id = OrderId;
            }
            catch (Exception exc)
            {
                Logger.GetLogger().Error(exc);
                View.ShowErrorMessage(exc.Message);
                return false;
            }

            return true;
        }

        protected override void View_OnPackValueChanged(object sender, EventArgs e)
        {
            FillTotals(Order);
        }

        /// <summary>
        /// Offers every StationFlags value except IsHomePPE and IsHospitalPpe, labelled with each
        /// value's description text.
        /// </summary>
        private IEnumerable<NameEntity<StationFlags>> GetFilterStationFlags()
        {
            foreach (StationFlags x in Enum.GetValues(typeof(StationFlags)))
            {
                if (x == StationFlags.IsHomePPE || x == StationFlags.IsHospitalPpe) continue;
                yield return new NameEntity<StationFlags>(x, x.GetDescription());
            }
        }

        /// <summary>
        /// Only the first checked address is used, and it is written to the first detail row only.
        /// </summary>
        protected override void PopulateSelectedAdress()
        {
            var adressList = View.CheckedAdressList;
            if (adressList.FirstOrDefault() != null)
            {
                _stuffOrderDetails.FirstOrDefault().ConsigneeAdressId = adressList.FirstOrDefault().Id;
                _stuffOrderDetails.FirstOrDefault().ConsigneeFullAdress = adressList.FirstOrDefault().FullName;
            }
        }

        /// <summary>
        /// An address is marked selected when any detail row refers to its id.
        /// </summary>
        protected override void FillAdresses()
        {
            var adresses = RegionAddressEntities;

            foreach (AddressSelectedEntity address in adresses)
            {
                address.Selected = _stuffOrderDetails.Select(y => y.ConsigneeAdressId).Contains(address.Id);
            }

            View.RegionAdresses = adresses;
        }

        protected void FillHeader(StuffOrderListEntity order, ExamTotalsEntity examTotals )
        {
            View.StuffOrderTypeName = order.OrderTypeName;
            View.TechnologyName = order.TechnologyName;
            var exam = DatExams.Find(order.ExamGlobalId);
            View.SubjectName = exam.SubjectCode.SubjectName;
           
            View.ExamDate = exam.ExamDate;
            View.OrderStatusCode = order.OrderStatusCode;
            View.Comment = order.Comment;
            View.RegisteredPeople = examTotals.RegisteredPeople;
            View.DistributedPeople = examTotals.DistributedPeople;
        }

        /// <summary>
        /// Fills two sets of figures. Both start from this order's own sums. The "All" figures then
        /// add other non-rejected orders with the same PackVolume2 (Quantity2), the same
        /// PackVolume1 (Quantity1) or any pack size (total). The "Technology" figures add other
        /// orders with the same technology code. Example: own Quantity2 sum 10 plus another order
        /// with matching PackVolume2 and Quantity2 4 gives PackVolume5All 14.
        /// </summary>
        protected void FillTotals(StuffOrderListEntity order)
        {
            var totalsOfAnotherOrders = _stuffOrderTotals.Where(x => x.RegionQueryGroupId != OrderId && x.OrderStatusCode != OrderStatusCode.Rejected).ToArray();

            var packVolume5 = 0;
            var packVolume15 = 0;
            var totalPackVolume = 0;
			if(_stuffOrderDetails.Any())
			{
				if (TechnologyHelper.IsNetworkDelivery(order.TechnologyCode))
				{
					// For network delivery the 5-pack figure is recommended plus manual quantities
					// and the 15-pack figure stays 0.
					packVolume5 = _stuffOrderDetails.Sum(x => x.RecomQuery + x.ManualQuery);
					totalPackVolume = _stuffOrderDetails.Sum(x => x.TotalPackNetworkDeliveryVolume);
				}
				else
				{
					packVolume5 = _stuffOrderDetails.Sum(x => x.Quantity2);
					packVolume15 = _stuffOrderDetails.Sum(x => x.Quantity1);
					totalPackVolume = _stuffOrderDetails.Sum(x => x.TotalPackVolume);
				}
			}
            View.PackVolume5All = packVolume5;
            View.PackVolume15All = packVolume15;
            View.TotalPackVolumeAll = totalPackVolume;

            View.PackVolume5Technology = packVolume5;
            View.PackVolume15Technology = packVolume15;
            View.TotalPackVolumeTechnology = totalPackVolume;

            if (totalsOfAnotherOrders.Any())
            {
                var anotherPack5 = totalsOfAnotherOrders.Where(x => x.PackVolume2 == Order.PackVolume2).ToArray();
                if (anotherPack5.Any())
                {
                    View.PackVolume5All = anotherPack5.Sum(x => x.Quantity2) + packVolume5;
                }

                var anotherPack15 = totalsOfAnotherOrders.Where(x => x.PackVolume1 == Order.PackVolume1).ToArray();
                if (anotherPack15.Any())
                {
                    View.PackVolume15All = anotherPack15.Sum(x => x.Quantity1) + packVolume15;
                }

                View.TotalPackVolumeAll = totalsOfAnotherOrders.Sum(x => x.TotalPackVolume) + totalPackVolume;
            }

            var techPackage = totalsOfAnotherOrders.Where(x => x.TechnologyCode == order.TechnologyCode).ToArray();
            if (techPackage.Any())
            {
                View.PackVolume5Technology = techPackage.Sum(x => x.Quantity2) + packVolume5;
                View.PackVolume15Technology = techPackage.Sum(x => x.Quantity1) + packVolume15;
                View.TotalPackVolumeTechnology = techPackage.Sum(x => x.TotalPackVolume) + totalPackVolume;
            }
        }

        /// <summary>
        /// The provider filters the rows using the view's current state, and the materialised
        /// result is bound to the grid.
        /// </summary>
        protected override void FillData ()
        {
            var query = _detailDataProvider.GetFilteredQuery(_stuffOrderDetails, View);

            var data = query.ToArray();

            View.SetDataSource(data);
        }

    }
}
