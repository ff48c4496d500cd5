/*
 * Holds one change-history row: when it happened, the action, the field, the old and new value,
 * and which application, login and computer made the change. The auditorium variant adds the
 * auditorium code.
 */
using System;
using System.ComponentModel;

namespace RBD.Client.Domain.Logging
{
    public class LogDifferenceItem
    {
        [Description("Дата")]
        public DateTime HistoryDate { get; set; }

        public string Date
        {
            // Formatted with the current culture's default DateTime pattern.
            get { return HistoryDate.ToString(); }
        }

        public string Action { get; set; }
        public string Field { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
		[Description("Приложение")]
		public string AppName { get; set; }
		[Description("Логин")]
		public string AppLogin { get; set; }
		[Description("Компьютер")]
		public string ComputerName { get; set; }
		[Description("Логин windows")]
		public string ComputerLogin { get; set; }
    }

    public class AuditoriumLogDifferenceItem : LogDifferenceItem
    {
		public string AuditoriumCode { get; set; }
    }
}
