using System;
using System.Collections.Generic;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.Addresses
{
    /// <summary>
    /// Адрес
    /// </summary>
    public interface IRbdAddress
    {
        #region Properties

        /// <summary>
        /// Идентификатор типа местности участника
        /// </summary>
        Nullable<int> LocalityTypeID { get; set; }

        /// <summary>
        /// Идентификатор типа улицы проживания участника
        /// </summary>
        Nullable<int> StreetTypeID { get; set; }

        /// <summary>
        /// Идентификатор типа дома встречи участника
        /// </summary>
        Nullable<int> BuildingTypeID { get; set; }

        /// <summary>
        /// Муниципальное образование
        /// </summary>
        Nullable<int> TownshipId { get; set; }

        /// <summary>
        /// Индекс проживания участника
        /// </summary>
        string ZipCode { get; set; }

        /// <summary>
        /// Название местности проживания участника
        /// </summary>
        string LocalityName { get; set; }

        /// <summary>
        /// Название улицы проживания участника
        /// </summary>
        string StreetName { get; set; }

        /// <summary>
        /// Номер дома встречи участника
        /// </summary>
        string BuildingNumber { get; set; }

        #endregion
    }

    /// <summary>
    /// Контрол редактирования адреса
    /// </summary>
    public interface IAddressControl:IView, IRbdAddress
    {
        #region Properties

        /// <summary>
        /// Коллекция типов местности
        /// </summary>
       List<INameEntity<int>> LocalityTypes { set; }

        /// <summary>
        /// Коллекция типов дорог
        /// </summary>
        List<INameEntity<int>> StreetTypes { set; }

        /// <summary>
        /// Коллекция типов зданий
        /// </summary>
        List<INameEntity<int>> BuildingTypes { set; }

        /// <summary>
        /// Коллекция МО
        /// </summary>
        List<INameEntity<int>> Townships { set; }
        #endregion

        /// <summary>
        /// Copies the control's values into the given address.
        /// </summary>
        void FillModel(IRbdAddress address);

        /// <summary>
        /// Fills the control from the given address; the reverse of FillModel.
        /// </summary>
        void Populate(IRbdAddress address);
    }
}
