using System;

namespace RBD.Client.Domain.StuffOrder.Entities
{
    /// <summary>
    /// Итоги по заявке (заявка за шестой этап)
    /// </summary>
    public class StuffOrderTotalsEntity
    {
        /// <summary>
        /// Код ГУВД
        /// </summary>
        public Guid RegionQueryGroupId { get; set; }

        /// <summary>
        /// Код обработки
        /// </summary>
        public int TechnologyCode { get; set; }

        /// <summary>
        /// I категории
        /// </summary>
        public int Quantity1 { get; set; }

        /// <summary>
        /// II категории
        /// </summary>
        public int Quantity2 { get; set; }

        ///<summary>
        ///Объем упаковки для I категории
        ///</summary>
        public int PackVolume1 { get; set; }
        
        ///<summary>
        ///Объем упаковки для II категории
        ///</summary>
        public int PackVolume2 { get; set; }

        /// <summary>
        /// Объем упаковки: I * объем I + II * объем II
        /// </summary>
        public int TotalPackVolume { get { return Quantity1 * PackVolume1 + Quantity2 * PackVolume2; } }

        ///<summary>
        ///Статус заявки
        ///</summary>
        public OrderStatusCode OrderStatusCode { get; set; }

    } //class StuffOrderTotalsEntity
    
} //namespace RBD.Client.Domain.StuffOrder.Entities
