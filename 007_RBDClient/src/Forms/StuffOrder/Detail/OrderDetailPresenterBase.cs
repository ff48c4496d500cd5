using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Forms.Dialogs.Addresses.Utils;
using RBD.Client.MVP;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Card of an order (of exam materials, of safe packs): the order and its id, the hash of the
    /// values last loaded or saved (to see unsaved edits), and the view's commands: report, export,
    /// save and close, send for processing, delete, close, and the consignee address list. The
    /// derived cards load, check, save and delete their kind of order.
    /// </summary>
    public abstract class OrderDetailPresenterBase<TView, TOrder> : Presenter<TView, UserControl>
        where TView : class, IBaseOrderDetail
        where TOrder : class, IOrder
    {
        /// <summary>
        /// The card is to be closed (after save and close, delete or the view's close)
        /// </summary>
        public event EventHandler OnClose = delegate { };

        protected OrderDetailPresenterBase(Type form)
            : base(form)
        {
            View.Load += View_Load;
            View.OnReport += View_OnReport;
            View.OnExport += View_OnExport;
            View.OnPackValueChanged += View_OnPackValueChanged;
            View.OnChangeParameters += View_OnChangeParameters;
            View.OnSaveAndClose += View_OnSaveAndClose;
            View.OnApproval += View_OnApproval;
            View.OnDelete += View_OnDelete;
            View.OnClose += (s, e) => OnClose(this, EventArgs.Empty);
            View.AdressesListQueryPopUp += View_OnPopupAdressList;
            View.OnPopupAdressList += View_OnPopupAdressList;
            View.OnCloseUpAdressList += View_OnCloseUpAdressList;
        }

        /// <summary>
        /// The order shown
        /// </summary>
        protected TOrder Order { get; set; }

        /// <summary>
        /// Its id (the saved order's key once saved)
        /// </summary>
        protected Guid OrderId { get; set; }

        /// <summary>
        /// Hash of the order's values as last loaded or saved
        /// </summary>
        protected string OrderHashString { get; set; }

        /// <summary>
        /// The card was opened on a new (not yet saved) order
        /// </summary>
        protected bool IsNewOrder()
        {
            return Order != null && Order.IsNew;
        }

        /// <summary>
        /// The region's addresses, for the consignee choice (Id is the region address's id)
        /// </summary>
        protected List<AddressSelectedEntity> RegionAddressEntities
        {
            get
            {
                return RbdCurrentRegionAddress.FindByRegionCode(Key.RegionCode)
                    .Where(x => x.Address != null)
                    .Select(x => ToSelectedEntity(x))
                    .ToList();
            }
        }

        private static AddressSelectedEntity ToSelectedEntity(RbdCurrentRegionAddress regionAddress)
        {
            var address = regionAddress.Address.ToEntity();
            return new AddressSelectedEntity
                       {
                           Id = regionAddress.Id,
                           ZipCode = address.ZipCode,
                           LocalityTypeID = address.LocalityTypeID,
                           LocalityName = address.LocalityName,
                           StreetTypeID = address.StreetTypeID,
                           StreetName = address.StreetName,
                           BuildingTypeID = address.BuildingTypeID,
                           BuildingNumber = address.BuildingNumber,
                           TownshipId = address.TownshipId
                       };
        }

        protected abstract void View_Load(object sender, EventArgs e);
        protected abstract void View_OnReport(object sender, EventArgs e);
        protected abstract void View_OnExport(object sender, EventArgs e);
        protected abstract void DeleteOrder();

        /// <summary>
        /// Checks the order and saves it with the given status; false when it was not saved.
        /// </summary>
        protected abstract bool CheckAndSaveChanges(OrderStatusCode statusCode);

        /// <summary>
        /// Shows the order's rows
        /// </summary>
        protected abstract void FillData();

        /// <summary>
        /// Fills the address list, marking the order's consignee address
        /// </summary>
        protected abstract void FillAdresses();

        /// <summary>
        /// Takes the address checked in the list as the consignee address
        /// </summary>
        protected abstract void PopulateSelectedAdress();

        protected virtual void View_OnPackValueChanged(object sender, EventArgs e)
        {
        }

        protected virtual void View_OnChangeParameters(object sender, EventArgs e)
        {
            FillData();
        }

        private void View_OnSaveAndClose(object sender, EventArgs e)
        {
            if (CheckAndSaveChanges(View.OrderStatusCode))
            {
                OnClose(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sends the order for processing: it is saved with the status "Заявка на обработке",
        /// after which it is no longer edited here.
        /// </summary>
        private void View_OnApproval(object sender, EventArgs e)
        {
            if (!View.ShowConfirmMessage("Отправить заявку на обработку? Изменение заявки после этого будет недоступно.", "Подтверждение"))
                return;
            if (!CheckAndSaveChanges(OrderStatusCode.OnApproval))
                return;
            Order.OrderStatusCode = OrderStatusCode.OnApproval;
            View.OrderStatusCode = OrderStatusCode.OnApproval;
            View.CanWrite = false;
            View.DeleteAvailable = false;
        }

        private void View_OnDelete(object sender, EventArgs e)
        {
            if (!View.ShowConfirmMessage("Удалить заявку?", "Подтверждение"))
                return;
            DeleteOrder();
            OnClose(this, EventArgs.Empty);
        }

        private void View_OnPopupAdressList(object sender, EventArgs e)
        {
            FillAdresses();
            View.AdressListUpdateState();
        }

        private void View_OnCloseUpAdressList(object sender, EventArgs e)
        {
            PopulateSelectedAdress();
            View.AdressListUpdateState();
        }
    }
}
