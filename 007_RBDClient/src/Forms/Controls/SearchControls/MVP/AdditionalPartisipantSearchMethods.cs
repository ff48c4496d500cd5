#region

using System.ComponentModel;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Дополнительный метод поиска
    /// </summary>
    public enum AdditionalPartisipantSearchMethods
    {
        /// <summary>
        /// Нет дополнительного метода поиска
        /// </summary>
        [Description("")] NoMethod,
        
        /// <summary>
        /// Искать участников с несколькими экзаменами в один день
        /// </summary>
        [Description("Искать участников с несколькими экзаменами в один день")] SearchWithSomeExamInOneDate,

        /// <summary>
        /// Искать участников по регистрациям на экзамены
        /// </summary>
        [Description("Искать участников по регистрациям на экзамены")] SearchByRegistrationOnExams,

        /// <summary>
        /// Искать участников с общим количеством выбранных предметов
        /// </summary>
        [Description("Искать участников с общим количеством выбранных предметов")] SearchByCountOfSelectedSubjects,
        
        /// <summary>
        /// Искать участников с заблокированными регистрациями
        /// </summary>
        [Description("Искать участников с заблокированными регистрациями")] SearchWithBlockedRegistrations,
        
        /// <summary>
        /// Искать участников с разблокированными регистрациями в период
        /// </summary>
        [Description("Искать участников с разблокированными регистрациями в период")] SearchWithUnblockedRegistrationsInPeriod,
        
        /// <summary>
        /// Искать участников ГВЭ с учетом формы экзамена
        /// </summary>
        [Description("Искать участников ГВЭ с учетом формы экзамена")] SearchByExamFormatCode,
        
        /// <summary>
        /// Искать участников с недостаточным количеством выбранных предметов
        /// </summary>
        [Description("Искать участников с недостаточным количеством выбранных предметов")] SearchByInvalidCountOfSelectedSubjects,
        
        /// <summary>
        /// Искать по участникам с превышающим количеством выбранных предметов
        /// </summary>
        [Description("Искать по участникам с превышающим количеством выбранных предметов")] SearchByExceedingCountOfSelectedSubjects,
    }
}
