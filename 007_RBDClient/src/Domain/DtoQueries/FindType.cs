namespace RBD.Client.Domain.DtoQueries {
    /// <summary>
    /// Запрашиваемый тип поиска
    /// </summary>
    public enum FindType {
        /// <summary>
        /// Уникальный код
        /// </summary>
        ById,
        /// <summary>
        /// Уникальный код школы
        /// </summary>
        BySchoolId,
        /// <summary>
        /// Уникальный код управления
        /// </summary>
        ByGovernmentId,
        /// <summary>
        /// Уникальный код района
        /// </summary>
        ByAreaId,
        /// <summary>
        /// Уникальный код ППЭ
        /// </summary>
        ByStationId,
        /// <summary>
        /// Код аудитории
        /// </summary>
        ByAuditorium,
        /// <summary>
        /// ID эксперта
        /// </summary>
        ByExpert,
        /// <summary>
        /// ID участника
        /// </summary>
        ByParticipant,
        /// <summary>
        /// ID работника
        /// </summary>
        ByWorker,
        /// <summary>
        /// Уникальный код экзамена списка распределения в ППЭ
        /// </summary>
        ByStationExamId
    }
}
