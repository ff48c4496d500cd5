/*
 * Opens the order journal as a child form, captioned with the resource's order name and showing
 * the view of a new list presenter.
 */
using System.Windows.Forms;

namespace RBD.Client.Forms.StuffOrder.OrderList
{
    /// <summary>
    /// Представление перечня заявок ГУ МВД на 6-й этапе
    /// </summary>
    class StuffOrderFormPresenter : RBD.Client.Forms.MVP.StandartChildFormPresenter
    {
        public StuffOrderFormPresenter(Form parent) : base(parent)
        {
            Caption = string.Format("Журнал заявок {0}", RBD.Client.MVP.ServicesPresenter.Resource.OrderName);
            var presenter = new StuffOrderListPresenter(typeof(StuffOrderListControl));
            ViewControl = presenter.CurrentView;
        }

    }
}
