namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// One staff member at a station on a given exam date; StationId and ExamDate are the keys that
    /// tie it to a settings row.
    /// </summary>
    public class SWorkerSettingSWorkerItem
    {
        #region Properties

        /// <summary>
        /// Id ППЭ
        /// </summary>
        public System.Guid StationId { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// ФИО (ФАМИЛИЯ ИМЯ ОТЧЕСТВО)
        /// </summary>
        public string FIO
        {
            get
            {
                // The second name is optional: with it "Surname Name SecondName", without it
                // "Surname Name" with no trailing space.
                return $"{Surname} {Name}{(!string.IsNullOrEmpty(SecondName) ? " " + SecondName : string.Empty)}";
            }
        }


        #endregion Properties
    }
}
