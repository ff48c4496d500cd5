#region


#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Контрол поиска по участникам по предметам
    /// </summary>
    interface IParticipantSearchSubject : ISearch
    {
        /// <summary>
        /// Список кодов предметов
        /// </summary>
        int[] Subjects { get; }

        /// <summary>
        /// Код волны
        /// </summary>
        int[] WaveCode { get; }

        /// <summary>
        /// Тип экзамена
        /// </summary>
        int? ExamType { get; }

        /// <summary>
        /// Тип сравнения количества экзаменов
        /// </summary>
        SearchEqualType EqualType { get; }

        /// <summary>
        /// Количество экзаменов в выбранный день
        /// </summary>
        int? ExamCount { get; }

        /// <summary>
        /// Тип регистрации
        /// </summary>
        ParticipantSearchRegistryType RegistryType { get; }
    }
}
