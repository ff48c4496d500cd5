using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using TORNETOR.Client.Dto.Extensions;

namespace RBD.Client.Services
{
    /// <summary>
    /// Поддержка отображения
    /// функций, относящихся к
    /// РЦОИ - Москва
    /// </summary>
    public static class Modules
    {
        /// <summary>
        /// Заверенные копии документов участника 
        /// Видит только Москва для регионов распределения
        /// </summary>
        public static bool ParticipantDocuments
        {
            // Every flag reads the config and key through the container again on each access, so a
            // change to either shows up on the next read.
            get { return Config.IsDistribGia9 && Key.IsRennefen; }
        }
        /// <summary>
        /// Журнал изменений 
        /// Видит только Москва для регионов распределения
        /// при полном веб-подключении
        /// </summary>
        public static bool SborObjectHistory
        {
            get { return Config.IsDistribGia9 && Key.IsRennefen && Config.ConnectionType == ConnectionType.WEB_FULL; }
        }
        /// <summary>
        /// Выбор ролей у работников ППЭ
        /// Москва для регионов распределения
        /// </summary>
        public static bool WorkerRoles
        {
            get { return Config.IsDistribGia9 && Key.IsRennefen; }
        }
        /// <summary>
        /// Видит только регион распределения с рассадкой для устной части.
        /// </summary>
        public static bool IsUltimateGia9
        {
            // Unlike the flags around it, this one does not depend on Rennefen; it needs a
            // distribution region with voice seating.
            get { return Config.IsDistribGia9 && Key.IsVoiceSeating(); }
        }
        /// <summary>
        /// Варианты ГВЭ аудиторий (свойство 0 назначения аудитории): Москва для регионов распределения.
        /// </summary>
        public static bool WithGveVariant
        {
            get { return IsRennefenGia9; }
        }
        // Видит только Москва для регионов распределения
        public static bool IsRennefenGia9
        {
            get { return Config.IsDistribGia9 && Key.IsRennefen; }
        }
        // Видит только РЦОИ Москва для регионов распределения
        public static bool ReportSb13
        {
            get { return Config.IsDistribGia9 && Key.IsRennefen && Key.IsValnoren; }
        }
        // Только РЦОИ Москва
        public static bool WorkerHolidays
        {
            // Equal to ReportSb13, since IsRennefenGia9 already combines distribution with Rennefen.
            get { return IsRennefenGia9 && Key.IsValnoren; }
        }
        /// <summary>
        /// Валидируем контроль рассадки (Отчеты ППЭ)
        /// Только Москва
        /// </summary>
        public static bool IsSeatingControlReport
        {
            get { return IsRennefenGia9; }
        }
        /// <summary>
        /// email и телефоны ответственного за принадлежность в ОУ обязательны
        /// Только, если регион не ГИА 9 и Только Москва для ГИА 9
        /// </summary>
        public static bool SchoolChargeMailsPhones
        {
            // True for every region that is not distribution, and among distribution regions only
            // for Rennefen.
            get { return !Config.IsDistribGia9  || IsRennefenGia9; }
        }
        /// <summary>
        /// Дополнительные парамеры участника 
        /// только просмотр - только Москва для ОУ
        /// </summary>
        public static bool ParticipantExtraParamsReadOnly 
        {
            get { return IsRennefenGia9 && Key.IsSchool; }
        }
        /// <summary>
        /// Доп.параметры участника
        /// 2 предмета - Только Москва
        /// </summary>
        public static bool ParticipantTwoSubjects
        {
            get { return IsRennefenGia9; }
        }
        /// <summary>
        /// Комментарии участника без ограничений
        /// Только РЦОИ Москва
        /// </summary>        
        public static bool ParticipantCommentUnlimited
        {
            get { return IsRennefenGia9 && Key.IsValnoren; }
        }
        /// <summary>
        /// Предметы ГИА участника списком вместо отметок допуска по русскому языку и математике:
        /// в поставке распределения ГИА-9, где карточка участника этих отметок не показывает
        /// </summary>
        public static bool ParticipantGiaSubject
        {
            get { return Config.IsDistribGia9; }
        }
        /// <summary>
        /// Отображается СНИЛС у сотрудников
        /// Только Москва для распределения
        /// </summary>
        public static bool WorkerSnils
        {
            get { return IsRennefenGia9; }
        }


        private static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
        private static IConfigService Config
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
    }
}
