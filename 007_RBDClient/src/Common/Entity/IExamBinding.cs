namespace RBD.Client.Common.Entity {
    /// <summary>
    /// ExamDate is a string, so comparisons are textual unless the caller parses it.
    /// </summary>
    public interface IExamBinding {
        /// <summary>
        /// Код предмета
        /// </summary>
        int SubjectCode { get; }

        /// <summary>
        /// Дата проведения
        /// </summary>
        string ExamDate { get; }
    }
}
