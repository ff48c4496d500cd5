using System;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.BL
{
    /// <summary>
    /// Ключ пользователя: регион и уровень установки (РЦОИ — без МСУ и ОО, МСУ — с МСУ, ОО — с ОО),
    /// лицензия ГИА. Хранится сериализованным (UserKey); загруженный ключ приложения — одиночка
    /// IKeyCode из контейнера, его заполняет Load.
    /// </summary>
    [Serializable]
    public class KeyCode : IKeyCode
    {
        /// <summary>
        /// Код региона Москвы
        /// </summary>
        private const int MoscowRegionCode = 77;

        /// <summary>
        /// Код региона Московской области
        /// </summary>
        private const int MoscowOblastRegionCode = 50;

        public KeyCode()
        {
        }

        public KeyCode(int regionCode, Guid region, GovernmentKeyDto moyo, SchoolKeyDto oy)
        {
            RegionCode = regionCode;
            Region = region;
            MOYO = moyo;
            OY = oy;
        }

        public KeyCode(int regionCode, Guid region, GovernmentKeyDto moyo)
            : this(regionCode, region, moyo, null)
        {
        }

        public Guid Region { get; set; }

        public int RegionCode { get; set; }

        public GovernmentKeyDto MOYO { get; set; }

        public SchoolKeyDto OY { get; set; }

        public string GiaLicense { get; set; }

        /// <summary>
        /// Параллель, для которой выпущен ключ (0 — не задана)
        /// </summary>
        public int GiaForm { get; set; }

        /// <summary>
        /// Регион с несколькими часовыми поясами ППЭ (признак ключа)
        /// </summary>
        public bool IsZoo { get; set; }

        /// <summary>
        /// Регион распределения с рассадкой для устной части (признак ключа)
        /// </summary>
        public bool VoiceSeating { get; set; }

        public bool IsEmpty
        {
            get { return RegionCode == 0 || Region == Guid.Empty; }
        }

        public bool IsValnoren
        {
            get { return !IsEmpty && MOYO == null && OY == null; }
        }

        public bool IsMoyo
        {
            get { return !IsEmpty && MOYO != null && OY == null; }
        }

        public bool IsSchool
        {
            get { return !IsEmpty && OY != null; }
        }

        public bool IsRennefen
        {
            get { return RegionCode == MoscowRegionCode; }
        }

        public bool IsMosOblast
        {
            get { return RegionCode == MoscowOblastRegionCode; }
        }

        public Guid MOYOId
        {
            get { return MOYO != null ? MOYO.DtoID : Guid.Empty; }
        }

        public Guid OYId
        {
            get { return OY != null ? OY.DtoID : Guid.Empty; }
        }

        public int GiaFormId()
        {
            return GiaForm;
        }

        /// <summary>
        /// Загрузить ключ: пустой ключ не принимается; ключ ОО должен называть и МСУ.
        /// </summary>
        public bool Load(IKeyCode key)
        {
            if (key == null || key.IsEmpty)
            {
                return false;
            }
            if (key.OY != null && key.MOYO == null)
            {
                return false;
            }
            Region = key.Region;
            RegionCode = key.RegionCode;
            MOYO = key.MOYO;
            OY = key.OY;
            GiaLicense = key.GiaLicense;
            GiaForm = key.GiaFormId();
            IsZoo = key.IsZoo;
            VoiceSeating = key.VoiceSeating;
            return true;
        }
    }
}
