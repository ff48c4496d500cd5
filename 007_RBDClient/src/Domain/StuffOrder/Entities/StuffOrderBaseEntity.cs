using System;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.StuffOrder.Entities
{
    /// <summary>
    /// Заявка на КМ для УВД региона за 6-й этап (базовый класс).
    /// </summary>
    public class StuffOrderBaseEntity : IGuidKey
    {
        #region свойства базового класса

        //уникальный код сущности (Primary key)
        public Guid Id { get; set; }

        //признак нулевой сущности
        public bool IsNull { get; private set; }

        //признак того, что это новая сущность (код не задан)
        public bool IsNew { get { return Id.Equals(Guid.Empty); } }

        /// <summary>
        /// Кол-во КМ на заявку I категории (чистых носителей).
        /// </summary>
        public int Quantity1 {get;set;}

        /// <summary>
        /// Кол-во КМ на заявку II категории (обработанных носителей).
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

        ////<summary>
        ////Рассчитанный объем упаковки (внешний подитог по строке)
        ////</summary>
        public virtual int TotalPackVolume { get { return Quantity1 * PackVolume1 + Quantity2 * PackVolume2; } }

        ////<summary>
        ////Рассчитанное количество дисков ( = Quantity1 + Quantity2, внешний подитог по строке)
        ////</summary>
        public virtual int CompactDisk { get { return Quantity1 + Quantity2; } }


        #endregion
    }
}
