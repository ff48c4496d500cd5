using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Для журнала событий рассадки
    /// </summary>
    public class SeatingLogEntity
    {
        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Display name of the user who performed the seating action.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Login of the user who performed the seating action.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Идентификатор ППЭ
        /// </summary>
        public Guid StationId { get; set; }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Наименование ППЭ
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Действие по рассадке
        /// </summary>
        public SeatingActionEnum Action { get; set; }


        /// <summary>
        /// Действие по рассадке (описание)
        /// </summary>
        public string ActionName
        {
            // The text always comes from Action, so it cannot drift from the stored action.
            get
            {
                return Action.GetDescription();
            }
            // Assigned values are discarded; setting Action is the only way to change ActionName.
            set { }
        }

        /// <summary>
        /// строкует объект
        /// </summary>
        /// <returns>Возвращает строку</returns>
        public override string ToString()
        {
            // Gives one "Name: value" pair per line, separated by CRLF. Action prints as the enum
            // member name, not its description.
            return string.Format("CreateDate: {0}\r\nUserName: {1}\r\nLogin: {2}\r\nStationId: {3}\r\nStationCode: {4}\r\nStationName: {5}\r\nExamDate: {6}\r\nAction: {7}",
                this.CreateDate,
                this.UserName,
                this.Login,
                this.StationId,
                this.StationCode,
                this.StationName,
                this.ExamDate,
                this.Action);
        }
    }
}
