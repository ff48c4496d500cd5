using System;
using System.Collections.Generic;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Addresses
{
    /// <summary>
    /// Мульти-диалог редактирования адреса
    /// </summary>
    public interface IMultiAddressDialog : IView, IShowMessage
    {
        /// <summary>
        /// Контрол адреса
        /// </summary>
        IAddressControl AddressControl { get; }

        /// <summary>
        /// Список адресов
        /// </summary>
        List<AddressEntity> Addresses { get; set; }

        /// <summary>
        /// Текущий выбранный адрес
        /// </summary>
        AddressEntity FocusedRow { get; }

        /// <summary>
        /// Наличие текущего выбранного адреса
        /// </summary>
        bool IsFocusedRow { get; }

        /// <summary>
        /// Признак использования общего адреса
        /// </summary>
        bool IsGeneralAddress { get; set; }

        /// <summary>
        /// Доступность кнопки Общий адрес
        /// </summary>
        bool IsGeneralVisible { set; }

        /// <summary>
        /// Событие изменения выбранного адреса
        /// </summary>
        event EventHandler OnSelectedAddressChanged;

        /// <summary>
        /// Событие добавления нового адреса
        /// </summary>
        event EventHandler OnAddAddress;

        /// <summary>
        /// Событие удаления адреса
        /// </summary>
        event EventHandler OnDeleteAddress;

        /// <summary>
        /// Событие сохранения изменений адреса
        /// </summary>
        event EventHandler OnSaveAddress;

        /// <summary>
        /// Событие изменения признака использования общего адреса
        /// </summary>
        event EventHandler OnGeneralAddressChange;

        /// <summary>
        /// Обновление данных в контроле списка
        /// </summary>
        void RefreshDataSource();

        /// <summary>
        /// Установка фокуса в список на последний адрес
        /// </summary>
        void FocusLastRow();

        /// <summary>
        /// Shows the given address in the editor; used when the focused row changes.
        /// </summary>
        void Populate(AddressEntity address);
    }
}
