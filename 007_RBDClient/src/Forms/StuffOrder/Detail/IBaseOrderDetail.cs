using System;
using System.Collections.Generic;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;
using RBD.Common.Interfaces;

namespace RBD.Client.Forms.StuffOrder.Detail
{
    /// <summary>
    /// Базовый интерфейс подробной заявки, для диалога заявки
    /// </summary>
    public interface IBaseOrderDetail : IView, IControlMode, IShowMessage
    {
        /// <summary>
        /// Закрыть
        /// </summary>
        event EventHandler OnClose;

        /// <summary>
        /// Сохранить и закрыть
        /// </summary>
        event EventHandler OnSaveAndClose;

        /// <summary>
        /// Сформировать отчет
        /// </summary>
        event EventHandler OnReport;

        /// <summary>
        /// Удалить заявку
        /// </summary>
        event EventHandler OnDelete;

        /// <summary>
        /// Событие на выбора кол-ва комплекта
        /// </summary>
        event EventHandler OnPackValueChanged;

        /// <summary>
        /// Событие на пересчет загрузки ppe
        /// </summary>
        event EventHandler OnChangeParameters;

        /// <summary>
        /// Событие на согласование заявки
        /// </summary>
        event EventHandler OnApproval;

        /// <summary>
        /// Событие на экспорт
        /// </summary>
        event EventHandler OnExport;

        /// <summary>
        /// Write-only; the presenter pushes edit rights in and cannot read them back.
        /// </summary>
        bool CanWrite { set; }

        /// <summary>
        /// Write-only; set separately from CanWrite.
        /// </summary>
        bool DeleteAvailable { set; }

        /// <summary>
        /// Write-only display value, a plain int with no unset state.
        /// </summary>
        int RegisteredPeople { set; }

        /// <summary>
        /// Write-only display value, a plain int like RegisteredPeople.
        /// </summary>
        int DistributedPeople { set; }

        /// <summary>
        /// Unlike the other order values here, the status can be set and read, so the view may hand
        /// it back changed.
        /// </summary>
        Domain.StuffOrder.OrderStatusCode OrderStatusCode { get; set; }

        /// <summary>
        /// Комментарий к заявке
        /// </summary>
        string Comment { get; set; }

        /// <summary>
        /// Обновить состояние видимости галочек в адресах (в случае целевых)
        /// </summary>
        void AdressListUpdateState();

        /// <summary>
        /// Выбранные адреса региона
        /// </summary>
        IEnumerable<AddressSelectedEntity> CheckedAdressList { get; }

        /// <summary>
        /// адреса регионов
        /// </summary>
        IEnumerable<AddressSelectedEntity> RegionAdresses { set; }
        /// <summary>
        /// Перед раскрытие формы с адресами.
        /// </summary>
        event EventHandler AdressesListQueryPopUp;
        /// <summary>
        /// Address list events; AdressesListQueryPopUp is documented as firing before the list
        /// opens.
        /// </summary>
        event EventHandler OnPopupAdressList;
        /// <summary>
        /// Paired with OnPopupAdressList; CheckedAdressList is the readable result of the list.
        /// </summary>
        event EventHandler OnCloseUpAdressList;
    }
}
