/*
 * Drives the card for a wave order of secure packs and return packs. A constructor sets either
 * OrderId alone or the Order entity. View_Load loads the stored order, or counts participants for
 * a new one, and then fills the view. It also snapshots OrderHashString, so closing, printing or
 * exporting can detect unsaved edits and ask to save them. Every save goes through
 * CheckAndSaveChanges, which checks the order and then calls SaveChanges. SaveChanges writes an
 * ScpWaveQueries record inside a TransactionScope, resets the snapshot and notifies
 * MessagesService.
 */
using System;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Domain.Base;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Extensions;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.WaveOrder;
using RBD.Client.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.Planning.MVP;
using NHibernate.Criterion;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Представленльер заказа сейф-пакетов и ВДП.
    /// </summary>
    public partial class WaveOrderCardPresenter : OrderDetailPresenterBase<IWaveOrderDetail, WaveOrderEntity>
    {
        private string _orderHashString;
        /// <summary>
        /// Shown by both the report check and the save check when the three pack counts add up to
        /// nothing.
        /// </summary>
        protected readonly string WarningNoDataMessage = "Заявка не содержит данных. Перед сохранением заявки введите изменения в заказ сейф-пакетов и ВДП.";
        #region Конструктура
        /// <summary>
        /// Shared by both public constructors, which only add how the order is identified.
        /// </summary>
        private WaveOrderCardPresenter(Type form) : base(form)
        {
        }
        protected override void PopulateSelectedAdress()
        {
            // Only the first checked address is used; with nothing checked the order keeps its
            // previous consignee address.
            var list = View.CheckedAdressList;
            if (list.FirstOrDefault() != null)
            {
                Order.ConsigneeAdressId = list.FirstOrDefault().Id;
                Order.ConsigneeFullAdress = list.FirstOrDefault().FullName;
            }
        }

        /// <summary>
        /// Deletes the record that GetOrder returns, inside a transaction; the deletion message is
        /// sent after the scope is disposed.
        /// </summary>
        protected override void DeleteOrder()
        {
            ScpWaveQueries query;
            using (var transact = new TransactionScope())
            {
                query = GetOrder();
                query.Delete();
            }
            // Заказ удален...
            ServicesPresenter.MessagesService.WaveOrderDeleted(OrderId);
        }

        //Новый заказ
        public WaveOrderCardPresenter(Type form, Guid orderId) : this(form)
        {
            // Sets only the id; Order itself is not assigned here.
            OrderId = orderId;
        }

        //Открытие существующего заказа
        public WaveOrderCardPresenter(Type form, WaveOrderEntity order)
            : this(form)
        {
            Order = order;
            OrderId = order.Id;
        }

        protected override void View_Load(object sender, EventArgs e)
        {
            if (!IsNewOrder())
            {
                // Reloads from the query even when an entity came through the constructor, and
                // fails loudly if the id is no longer found.
                Order = new WaveOrderListQuery(OrderId).ExecuteScalar();

                if (Order == null)
                {
                    throw new ApplicationException(string.Format("Не найден заказ (ID={0})", OrderId));
                }

                // TryFind is used so that a missing address record leaves an empty address text
                // instead of throwing.
                var curRegAdrr = ActiveRecordBase<RbdCurrentRegionAddress>.TryFind(Order.ConsigneeAdressId);
                Order.ConsigneeFullAdress = curRegAdrr != default(RbdCurrentRegionAddress) ? curRegAdrr.Address.FullAddress : "";
            }
            else
            {
                // Counts participant registrations whose exam belongs to this order's wave, joined
                // through the Exam association.
                var criteriaExamRegistration = DetachedCriteria.For<RbdParticipantsExams>("this")
                    .CreateCriteria("Exam").Add(Restrictions.Eq("WaveCode", Order.WaveCode));
                Order.ParticipantRegistrationCount = RbdParticipantsExams.Count(criteriaExamRegistration);

                // Same wave filter applied to participants appointed to stations.
                var criteriaExamAppointment = DetachedCriteria.For<RbdParticipantsExamsOnStation>("this")
                    .CreateCriteria("Exam").Add(Restrictions.Eq("WaveCode", Order.WaveCode));
                Order.ParticipantAppointmentCount = RbdParticipantsExamsOnStation.Count(criteriaExamAppointment);
            }

            // Baseline for the change checks in SaveChangesBeforeClosed and
            // SaveChangesBeforeShowReport; it is taken after the counts are set.
            OrderHashString = Order.GetHashString();

            FillHeader(Order);
            FillData();
            SetupView();

            View.SetupView(Order.OrderTypeCode);
        }

        private void SetupView()
        {
            View.CanWrite = Order.OrderStatusCode.CanEdit();
            // Deleting is offered only for an order that is already stored and still has status
            // New.
            View.DeleteAvailable = !Order.IsNew && Order.OrderStatusCode == OrderStatusCode.New;
        }

        protected override void View_OnReport(object sender, EventArgs e)
        {
            // The report is built only when the order has data and any pending edits were saved
            // successfully.
            var isExport = SaveChangesBeforeShowReport();
            if(!isExport) return;
            var manager = new WaveOrderReportManager(Order);
            manager.GenerateReport();
        }

        protected override void View_OnExport(object sender, EventArgs e)
        {
            var isExport = SaveChangesBeforeShowReport();
            if (!isExport) return;
            var manager = new WaveOrderReportManager(Order);
            manager.ExportReport();
        }

        /// <summary>
        /// A new order gets a fresh record carrying its wave, status and type. An existing order is
        /// loaded by OrderId.
        /// </summary>
        private ScpWaveQueries GetOrder()
        {
            return Order.IsNew
                       ? new ScpWaveQueries
                             {
                                 WaveCode = Order.WaveCode,
                                 OrderStatusCode = Order.OrderStatusCode,
                                 OrderTypeCode = Order.OrderTypeCode
                             }
                       : ScpWaveQueries.Find(OrderId);
        }

        #endregion

        /// <summary>
        /// Сохранить изменения в базе.
        /// </summary>
        /// <param name="statusCode">Код сохраняемого статуса заказа.</param>
        protected void SaveChanges(OrderStatusCode statusCode)
        {
            ScpWaveQueries query;
            using (var transact = new TransactionScope())
            {
                using(new WaitCursor())
                {
                    query = GetOrder();
                    // Pack counts and comment are taken from the view's edited entity, while the
                    // address comes from Order.ConsigneeAdressId.
                    query.OrderStatusCode = statusCode;
                    query.SecurePacks = View.EditedEntity.SecurePacks;
                    query.SecurePacks1 = View.EditedEntity.SecurePacks1;
                    query.ReturnPacks = View.EditedEntity.ReturnPacks;
                    query.Comment = View.Comment;
                    // An empty address id clears the consignee address instead of looking it up.
                    query.ConsigneeAddress = Order.ConsigneeAdressId != Guid.Empty ? ActiveRecordBase<RbdCurrentRegionAddress>.Find(Order.ConsigneeAdressId) : null;
                    query.Save();
                    // After Save a new record has its generated id, so OrderId now points to the
                    // stored order.
                    OrderId = query.Id;
                }
            }
            // Resetting the snapshot after the commit stops the close prompt from asking again
            // about edits that are already saved.
            OrderHashString = Order.GetHashString();
            //Заказ успешно сохранен...
            ServicesPresenter.MessagesService
                     .WaveOrderChanged(OrderId);
        }

        public bool SaveChangesBeforeClosed()
        {
            // An order for a finished wave closes without a prompt, because CheckAndSaveChanges
            // would refuse to save it anyway.
            if (DatWaves.IsWaveInThePast(Order.WaveCode)) return true;
            if (OrderHashString != Order.GetHashString())
            {
                // For example, a stored order with QueryCode 15 gets " №15" appended; a new order
                // gets no number.
                var message = string.Format("Сохранить изменения в заявке{0}?",
                    Order.IsNew ? string.Empty : string.Format(" №{0}", Order.QueryCode));
                var res = View.ShowYesNoCancelDialog(message, "Подтверждение");
                // Cancel keeps the form open. No lets it close and drops the edits.
                if (res == RbdDialogResult.Cancel)
                    return false;
                if (res == RbdDialogResult.Yes)
                {
                    // A failed save keeps the form open, so the edits are not lost.
                    if (!CheckAndSaveChanges(View.OrderStatusCode))
                        return false;
                }
            }
            return true;
        }

        public bool SaveChangesBeforeShowReport()
        {
            // Uses absolute values, so 0, 0, 0 gives the warning, while -2, 0, 0 gives a sum of 2
            // and passes.
            if (Math.Abs(Order.SecurePacks) + Math.Abs(Order.SecurePacks1) + Math.Abs(Order.ReturnPacks) < 1)
            {
                View.ShowWarningMessage(WarningNoDataMessage);
                return false;
            }
            if (OrderHashString != Order.GetHashString())
            {
                string message = "Перед экспортом печатной формы необходимо выполнить сохранение изменений в заявке. Сохранить заявку?";
                const string caption = "Подтверждение";
                bool res = View.ShowConfirmYesNoMessage(message, caption);
                if (!res)
                    return false;
                // The report does not run when a check fails or the save throws.
                if (!CheckAndSaveChanges(View.OrderStatusCode))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order: closed orders, consignee address, past wave, empty data,
        /// and only then the save.
        /// </summary>
        protected override bool CheckAndSaveChanges(OrderStatusCode statusCode)
        {
            // A closed order counts as handled without writing anything.
            if (Order.OrderStatusCode == OrderStatusCode.Closed)
            {
                return true;
            }
            string message; 
            // A missing address blocks saving only when the view has addresses to choose from.
            if (Order.ConsigneeAdressId == Guid.Empty && View.ExistAddresses())
            {
                message = "В заявке не указан адрес грузополучателя. Перед сохранением заявки введите адрес.";
                View.ShowWarningMessage(message);
                return false;
            }
            if (DatWaves.IsWaveInThePast(Order.WaveCode))
            {
                message = "Этап, на который создана заявка, уже закончился. Внесение изменений в заявку недоступно.";
                View.ShowWarningMessage(message);
                return false;
            }
            if (Math.Abs(Order.SecurePacks) + Math.Abs(Order.SecurePacks1) + Math.Abs(Order.ReturnPacks) < 1)
            {
                View.ShowWarningMessage(WarningNoDataMessage);
                return false;
            }
            try
            {
                SaveChanges(statusCode);
                // Gives the in-memory entity the id produced by the save, so it matches the stored
                // record.
                if(Order.IsNew)Order.Id = OrderId;
            }
            catch (Exception ex)
            {
                // Any failure during the save is logged and shown; returning false keeps callers
                // from closing or reporting.
                Logger.GetLogger().Error(ex);
                View.ShowErrorMessage(ex.Message);
                return false;
            }
            return true;
        }

        protected override void FillAdresses()
        {
            var list = RegionAddressEntities;
            foreach (var item in list)
            {
                // Marks as selected only the address whose id equals the consignee id.
                item.Selected = Order.ConsigneeAdressId == item.Id;
            }
            View.RegionAdresses = list;
        }

        private void FillHeader(WaveOrderEntity order)
        {
            View.WaveName = order.WaveName;
            View.OrderStatusCode = order.OrderStatusCode;
            View.OrderTypeName = order.OrderTypeCode.GetDescription();
            View.DistributedPeople = order.ParticipantAppointmentCount;
            View.RegisteredPeople = order.ParticipantRegistrationCount;
            View.Comment = order.Comment;
        }

        protected override void FillData()
        {
            // The view is bound to a one-element list that holds the same Order instance, so the
            // grid shows exactly this order.
            var list = new System.Collections.Generic.List<WaveOrderEntity>();
            list.Add(Order);
            View.SetDataSource(list);
        }
    }
}
