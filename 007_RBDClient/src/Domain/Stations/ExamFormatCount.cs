namespace RBD.Client.Domain.Stations
{
    /// <summary>
    /// Объект результата запроса
    /// </summary>
    public class ExamFormatCount
    {
        /// <summary>
        ///  ID экзамена
        /// </summary>        
        public int ExamId { get; set; }

        /// <summary>
        /// Формат экзамена
        /// </summary>
        public int ExamFormatCode { get; set; }

        /// <summary>
        /// Количество мест
        /// </summary>
        public int PlacesCount { get; set; }
    }
}
