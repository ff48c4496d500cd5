using System;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Назначение работника на экзамен (дату) в ППЭ: строка списка назначений в карточке работника
    /// </summary>
    public class WorkerOnDateEntity : ChooseBaseEntity
    {
        public Guid Id { get; set; }

        /// <summary>Предметы экзамена</summary>
        public string SubjectNames { get; set; }

        /// <summary>Дата экзамена</summary>
        public DateTime ExamDateDisplay { get; set; }

        /// <summary>Код ППЭ</summary>
        public int StationCode { get; set; }

        /// <summary>ППЭ</summary>
        public string StationName { get; set; }

        /// <summary>Должность</summary>
        public string WorkerPositionName { get; set; }

        /// <summary>Прикреплен к ППЭ</summary>
        public string WorkerOnStation { get; set; }

        /// <summary>Должность в ППЭ</summary>
        public string PPEPosition { get; set; }
    }
}
