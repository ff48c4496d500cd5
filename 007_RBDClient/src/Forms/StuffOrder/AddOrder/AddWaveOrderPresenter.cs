/*
 * Drives the add-wave-order dialog. Load binds the waves, and Create checks the chosen wave and
 * looks at the existing orders for it. It then either offers to open the editable order, warns
 * about an order under approval, or closes the dialog and opens a new order prefilled with pack
 * totals from earlier orders. Both the order type and the totals ignore rejected orders, so a wave
 * whose orders were all rejected starts a fresh Common order with zero totals.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.StuffOrder;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Extensions;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.FormCommon;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.MVP;

namespace RBD.Client.Forms.StuffOrder.AddOrder
{
    public class AddWaveOrderPresenter : Presenter<IAddWaveOrder, RbdForm>
    {
        public AddWaveOrderPresenter(Type form)
            : base(form)
        {
            this.View.OnCreateOrder += this.ViewOnOnCreateOrder;
            this.View.Load += this.ViewOnLoad;
        }

        private void ViewOnLoad(object sender, EventArgs eventArgs)
        {
            var waves = DatWaves.FindNameEntityAll();
            // The wave entry with ID 0 is left out of the list.
            waves.RemoveAll(x => x.ID == 0);
            this.View.BindWaves(waves);
        }


        private void ViewOnOnCreateOrder(object sender, EventArgs eventArgs)
        {
            if (this.View.SelectedWave == null)
            {
                this.View.ShowInfoMessage("Выберите этап.");
                return;
            }

            // A wave that is already over is refused before any order lookup.
            if (DatWaves.IsWaveInThePast(this.View.SelectedWave.Value))
            {
                var strMessage = "Этап, на который создана заявка, уже закончился. Внесение изменений в заявку недоступно.";
                this.View.ShowWarningMessage(strMessage);
                return;
            }

            var orders = new WaveOrderListQuery { WaveCode = this.View.SelectedWave }.Execute();
            
            // An editable order on the wave takes priority. On confirmation the dialog closes and
            // that order's detail opens; otherwise nothing happens and the dialog stays open.
            var currentOrder = orders.FirstOrDefault(x => x.OrderStatusCode.CanEdit());
            if (currentOrder != null)
            {
                var isOpenClosedCheckbox = this.View.ShowConfirmMessage("На выбранный этап существует окрытая заявка. " +
                                                                        "Перейти к существующей заявке для коррекции заказа Сейф-пакетов и ВДП?");
                    if (isOpenClosedCheckbox)
                    {
                        this.CurrentView.Close();
                        ServicesPresenter.MessagesService.CallOpenWaveOrderDetail(currentOrder.Id);              
                    }
                  
            }
            else if (orders.Any(x => x.OrderStatusCode == OrderStatusCode.OnApproval || x.OrderStatusCode == OrderStatusCode.Processing))
            {
                this.View.ShowWarningMessage("Заявка на выбранный этап находится в статусе утверждения на федеральном уровне." +
                      " Ожидайте решение по заявке или свяжитесь с куратором субъекта РФ");
            }
            else
            {

                // Any non-rejected order makes the new one Additional. Only a wave with no orders,
                // or with rejected ones only, gets a Common order.
                OrderTypeCode type = OrderTypeCode.Common;
                if (orders.Any(x => x.OrderStatusCode != OrderStatusCode.Rejected))
                    type = OrderTypeCode.Additional;


                // Pack totals over non-rejected orders. For example, earlier orders with 10 and 5
                // SecurePacks plus a rejected one with 7 give 15, and an empty list gives 0.
                var currentSecurePacks = orders.Any() ? orders.Where(x => x.OrderStatusCode != OrderStatusCode.Rejected).Sum(x => x.SecurePacks) : 0;
                var currentSecurePacks1 = orders.Any() ? orders.Where(x => x.OrderStatusCode != OrderStatusCode.Rejected).Sum(x => x.SecurePacks1) : 0;
                var currentReturnPacks = orders.Any() ? orders.Where(x => x.OrderStatusCode != OrderStatusCode.Rejected).Sum(x => x.ReturnPacks) : 0;

                // The region name comes from the region whose code matches the current key's
                // RegionCode, and the wave name from the selected wave.
                var creatingEntity = new WaveOrderEntity
                    {
                        RegionName = RbdRegions.FindAll().FirstOrDefault(
                            x => x.REGION == ServicesPresenter.Key.RegionCode).RegionName,
                        OrderStatusCode = OrderStatusCode.New,
                        WaveCode = this.View.SelectedWave.Value,
                        WaveName = DatWaves.Find(this.View.SelectedWave.Value).WaveName,
                        OrderTypeCode = type,
                        TotalReturnPacks = currentReturnPacks,
                        TotalSecurePacks = currentSecurePacks,
                        TotalSecurePacks1 = currentSecurePacks1
                    };
                // The dialog is closed before the prefilled entity is handed to the messages
                // service.
                this.CurrentView.Close();
                this.CreateOrder(creatingEntity);
            }
        }

        private void CreateOrder(WaveOrderEntity order)
        {
            ServicesPresenter.MessagesService.CreateWaveOrderDetail(order);
        }

        /// <summary>
        /// Builds the presenter with its form type and shows the form modally over owner. Loading
        /// and order creation run from the form's events.
        /// </summary>
        public static void CreateNewOrder(IWin32Window owner)
        {
            var scp = new AddWaveOrderPresenter(typeof(AddWaveOrderForm));
            scp.CurrentView.ShowDialog(owner);
        }
    }
}
