using System;
using RBD.Common.Enums;

namespace RBD.Client.Domain.StuffOrder.Entities
{
    /// <summary>
    /// Заявка на КМ для УВД региона за 6-й этап.
    /// </summary>
    public class StuffOrderDetailEntity : StuffOrderBaseEntity, ICloneable
    {
        #region атрибуты

        //код пункта назначения
        public Guid? StationId { get; set; } 

        //код ГУВД
        public Guid RegionQueryGroupId { get; set; }

        //код пункта выдачи
        public int StationCode { get; set; }

        //название пункта выдачи
        public string StationName { get; set; }

        //адрес пункта выдачи
        public string StationAddress { get; set; }

        //территориальное расположение пункта назначения (Регион-Город)
        public string RegionName { get; set; } 

        //флаги пункта выдачи
        public StationFlags StationFlags { get; set; }

        //Глобальный код экзаменационного центра
        public int? ExamGlobalId { get; set; }

        //код вышестоящей организации
        public Guid GovernmentId { get; set; }

        //код подразделения
        public Guid AreaId { get; set; }

        //ТОМ
        public bool IsTom { get; set; }

        //кол-во заявленных пенсионеров
        public int DistributedPeople { get; set; }

        //кол-во компактных носителей для II категории подорзервированных
        public int Quantity2Reserved { get; set; }

        //кол-во компактных носителей для I категории подорзервированных
        public int Quantity1Reserved { get; set; }

        //кол-во КМ - резерв (внешний подитог по строке)
        public int CompactDiskReserved { get { return Quantity1Reserved + Quantity2Reserved; } }

        //кол-во КМ на заявку I категории = (чистых носителей) + резерв
        public int Quantity1WithReserved { get { return Quantity1 + Quantity1Reserved; } }

        //обработанных носителей + резерв
        public int Quantity2WithReserved { get { return Quantity2 + Quantity2Reserved; } }

        //кол-во дисков (внешний подитог по строке)
        public int CompactDiskWithReserved { get { return CompactDisk + CompactDiskReserved; } }

        //объем упаковки с резервом (внешний подитог по строке)
        public int TotalPackVolumeWithRezerved { get { return (Quantity1Reserved + Quantity1) * PackVolume1 + (Quantity2Reserved + Quantity2) * PackVolume2; } }

        //объем упаковки II категории (внешний подитог по строке)
        public int TotalPackNetworkDeliveryVolume { get { return (RecomQuery + ManualQuery) * PackVolume2; } }

        //объем упаковки II категории с резервом (внешний подитог по строке)
        public int TotalPackNetworkDeliveryVolumeWithRezerved { get { return (Quantity2Reserved + RecomQuery + ManualQuery) * PackVolume2; } }

        //признак закрепления заявки на пункт назначения
        public bool IsAppointed { get { return ExamGlobalId.HasValue; } }

        //тип удаления из заявки
        public DeleteType DeleteType { get; set; }

        //тип пункта назначения
        public string StationTypeName { get { return (StationFlags & (StationFlags.PVR | StationFlags.EC)).GetDescription(); } }

        /// <summary>
        /// полный адрес для заявок сетевой доставки
        /// </summary>
        public string ConsigneeFullAdress { get; set; }

        /// <summary>
        /// ID адреса для заявок сетевой доставки
        /// </summary>
        public Guid? ConsigneeAdressId { get; set; }

        /// <summary>
        /// Статус заявки
        /// </summary>
        public OrderStatusCode OrderStatusCode { get; set; }

        /// <summary>
        /// Рекомендуемый запрос
        /// </summary>
        public int RecomQuery { get; set; }

        /// <summary>
        /// Ручной запрос
        /// </summary>
        public int ManualQuery { get; set; }
        #endregion

        /// <summary>
        /// Поверхностное клонирование
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Shallow copy: value fields are copied, but reference fields such as strings are
            // shared with the source.
            return MemberwiseClone();
        }
    } //class StuffOrderDetailEntity

} //namespace RBD.Client.Domain.StuffOrder.Entities
