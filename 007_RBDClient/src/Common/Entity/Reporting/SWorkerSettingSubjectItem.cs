namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Subject taken on a given exam date; carries no station, so it pairs with settings rows by
    /// date only.
    /// </summary>
    public class SWorkerSettingSubjectItem
    {
        #region Properties

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Название предмета
        /// </summary>
        public string Subject
        {
            // Read-only alias of SubjectName, so both names bind to the same value.
            get
            {
                return SubjectName;
            }
        }
        #endregion Properties
    }
}
