/*
 * Opens MDI child forms for wave orders: the order journal, an existing order loaded by id, or a
 * new order. For an order card, the card's OnClose closes the form.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Domain.StuffOrder.Entities;
using RBD.Client.Domain.StuffOrder.Queries;
using RBD.Client.Forms.MVP;
using RBD.Client.Forms.StuffOrder.Detail;
using RBD.Client.Forms.WaveOrder;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    internal class WaveOrderFormPresenter : StandartChildFormPresenter
    {
        public WaveOrderFormPresenter(Form parentForm) : base(parentForm)
        {
            Caption = "Журнал заявок Сейф-пакетов и ВДП";
            var waveOrPres = new WaveOrderListPresenter(typeof(WaveOrderListControl));
            ViewControl = waveOrPres.CurrentView;
        }

        //Просмотр заявки
        public WaveOrderFormPresenter(Guid orderId, Form parent) : base(parent)
        {
            var order = new WaveOrderListQuery(orderId).ExecuteScalar();
            Caption = string.Format("Заявка №{0}(Сейф-пакетов и ВДП)", order.QueryCode);
            var presenter = new WaveOrderCardPresenter(typeof(WaveOrderCardlControl), orderId);
            presenter.OnClose += (s, e) => CurrentView.Close();
            ViewControl = presenter.CurrentView;
            // Closing is cancelled whenever SaveChangesBeforeClosed returns false.
            CurrentView.FormClosing += (s, e) => e.Cancel = !presenter.SaveChangesBeforeClosed();
            // Tag holds the order id here, but the order entity in the constructor for a new
            // order.
            CurrentView.Tag = orderId;
        }

        public WaveOrderFormPresenter(WaveOrderEntity order, Form parent) : base(parent)
        {
            Caption = "Новая заявка";
            var presenter = new WaveOrderCardPresenter(typeof(WaveOrderCardlControl), order);
            presenter.OnClose += (s, e) => CurrentView.Close();
            ViewControl = presenter.CurrentView;
            CurrentView.FormClosing += (s, e) => e.Cancel = !presenter.SaveChangesBeforeClosed();
            CurrentView.Tag = order;
        }
    }
}
