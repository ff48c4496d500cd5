using System;

namespace Evvetia.Common.Oge
{
    /// <summary>
    /// Marked [Serializable] so instances can go through serializers that require the attribute;
    /// every property type here is serializable, so adding a non-serializable member would break
    /// that.
    /// </summary>
    [Serializable]
    public class OgeTokenContainer
    {
        ///<summary>
        ///<para>Имя организации</para>
        ///<para>Совпадает с учетным номером</para>
        ///</summary>
        public string Title
        {
            // Title has no storage of its own: it always mirrors RegNumber, so it is null whenever
            // RegNumber is unset.
            get { return RegNumber; }
        }
        ///<summary>
        /// Провайдер для доступа к контейнеру
        ///</summary>
        public string Provider { get; set; }
        ///<summary>
        /// Имя контейнера
        ///</summary>
        public string Container { get; set; }
        ///<summary>
        /// Код региона
        ///</summary>
        public int RegionCode { get; set; }
        ///<summary>
        /// Код ППЭ
        ///</summary>
        public int StationCode { get; set; }
        ///<summary>
        /// Наполнение контейнера
        ///</summary>
        public Byte[] Pfx { get; set; }
        ///<summary>
        /// Учетный номер
        ///</summary>
        public string RegNumber { get; set; }
    }
}
