namespace RBD.Client.Common.Entity
{
    using System.Collections.Generic;

    using RBD.Common.Interfaces;

    /// <summary>
    /// Облегченная сущность назначений тестов для работника
    /// </summary>
    public class SubjectExamLightEntity : IChooseExtension
    {
        /// <summary>
        /// Gets or sets Choose
        /// </summary>
        public bool Choose { get; set; }

        /// <summary>
        /// Gets or sets Код предмета
        /// </summary>
        public int SubjectGlobalID { get; set; }

        /// <summary>
        /// Gets or sets Код теста
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Gets or sets Наименование теста
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Gets Код-Наименование теста
        /// </summary>
        public string SubjectCodeName
        {
            get
            {
                // Example: code 2 with name "Физика" gives "2-Физика"; a null name leaves only
                // "2-".
                return string.Format("{0}-{1}", this.SubjectCode, this.SubjectName);
            }
        }

        /// <summary>
        /// Gets or sets Даты Экзаменов
        /// </summary>
        public List<ExamDateEntity> ExamsDates { get; set; }

        /// <summary>
        /// Gets or sets Выбранный экзамен
        /// </summary>
        public string SelectedExamDate { get; set; }
    }
}
