/*
 * Hosts the order detail presenter in a child form, either for an existing order found by id or
 * for a new order from a list entity; both constructors close the form on OnClose and let the
 * presenter veto closing.
 */
using System;
using RBD.Client.Domain.StuffOrder.Queries;
using System.Windows.Forms;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Представление заявки
    /// </summary>
    class StuffOrderDetailFormPresenter : RBD.Client.Forms.MVP.StandartChildFormPresenter
    {
        private readonly StuffOrderDetailPresenter _presenter;

        //открытие существующей заявки
        public StuffOrderDetailFormPresenter(Guid stuffOrderId, Form parent)
            : base(parent)
        {
            // The order is loaded only to put its Code in the caption; the inner presenter
            // receives just the id.
            var stuffOrder = new StuffOrderListQuery(stuffOrderId).ExecuteScalar();
            Caption = string.Format("Заявка №{0}", stuffOrder.Code);
            _presenter = new StuffOrderDetailPresenter(typeof(StuffOrderDetailControl), stuffOrderId);
            _presenter.OnClose += (s, e) => CurrentView.Close();
            
            ViewControl = _presenter.CurrentView;
            CurrentView.FormClosing += CurrentView_FormClosing;
            // Tag holds the id here but the entity for a new order, so code reading Tag must
            // handle both.
            CurrentView.Tag = stuffOrderId;
        }

        //открытие на создание новой заявки
        public StuffOrderDetailFormPresenter(Domain.StuffOrder.Entities.StuffOrderListEntity stuffOrder, Form parent)
            : base(parent)
        {
            Caption = "Новая заявка";
            _presenter = new StuffOrderDetailPresenter(typeof(StuffOrderDetailControl), stuffOrder);
            _presenter.OnClose += (s, e) => CurrentView.Close();
            ViewControl = _presenter.CurrentView;
            CurrentView.FormClosing += CurrentView_FormClosing;
            CurrentView.Tag = stuffOrder;
        }

        #region обработчики событий

        private void CurrentView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing goes ahead only when SaveChangesBeforeClosed returns true; false keeps the
            // form open.
            e.Cancel = !_presenter.SaveChangesBeforeClosed();
        }

        #endregion
    }
}
