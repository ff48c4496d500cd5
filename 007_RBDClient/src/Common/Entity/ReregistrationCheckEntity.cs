namespace RBD.Client.Common.Entity
{
    using System.Collections.Generic;
    using System.Linq;
    using System;

    /// <summary>
    /// Сущность, описывающая участников проверки на повторное участие в сдаче ХАТ.
    /// </summary>
    public class ReregistrationCheckEntity
    {
        /// <summary>
        /// Выбрать/Отменить выбор позиции.
        /// </summary>
        public bool Choose { get; set; }
        /// <summary>
        /// Код школы участника
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// Код государственного учреждения участника
        /// </summary>
        public int GovernmentCode { get; set; }
        /// <summary>
        /// Id участника ХАТ.
        /// </summary>
        public Guid ParticipantId { get; set; }
        /// <summary>
        /// Фамилия участника.
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// Имя участника.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Отчество участника.
        /// </summary>
        public string SecondName { get; set; }
        /// <summary>
        /// Серия документа пользователя
        /// </summary>
        public string DocumentSeries { get; set; }
        /// <summary>
        /// Номер документа пользователя
        /// </summary>
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Документ участника.
        /// </summary>
        public string Document
        {
            // A null series or number formats as empty, so a missing series shows as "-1234" and a
            // missing document shows as "-".
            get { return string.Format("{0}-{1}", DocumentSeries, DocumentNumber); }
        }
        /// <summary>
        /// Фио участника.
        /// </summary>
        public string Fio
        {
            // Null name parts leave their separators in place, so a missing patronymic gives a
            // trailing space.
            get { return string.Format("{0} {1} {2}", Surname, Name, SecondName); }
        }
        /// <summary>
        /// Кол-во участий в сдаче предмета ХАТ.
        /// </summary>
        public int HumanTestCount { get; set; }
        /// <summary>
        /// Кол-во назначений в сдаче предмета ХАТ.
        /// </summary>
        public int HumanTestAdditionalCount { get; set; }
        /// <summary>
        /// Кол-во назначений(участий) в любом предмете.
        /// </summary>
        public int PlanningCount { get; set; }
        /// <summary>
        /// Разрешить редактирование?
        /// </summary>
        public bool AllowEdit
        {
            get
            {
                // Any planning or any extra human-test assignment makes the row read-only.
                // HumanTestCount alone does not block editing, so a participant who sat the exam
                // before but has no current assignments stays editable.
                return PlanningCount == 0 &&
                    HumanTestAdditionalCount == 0;
            }
        }
        /// <summary>
        /// Участник сдавал предмет ХАТ ранее.
        /// </summary>
        public bool HumanTest
        {
            get { return HumanTestCount > 0; }
        }
        /// <summary>
        /// Кол-во действующих сертификатов.
        /// </summary>
        public int CertCount { get; set; }
        /// <summary>
        /// Статусы действующих ЕГЭ по различным предметам.
        /// </summary>
        public List<string> CertStatuses { get; set; }
        /// <summary>
        /// Статусы ЕГЭ по предметам участника.
        /// </summary>
        public string FbsStatus
        {
            get
            {
                // A null list gives "Нет данных", while an empty list gives an empty string. The
                // fold starts from an empty string, so ["A","B"] builds ", A, B", and Trim then
                // strips the leading ", ". Trim also removes commas and spaces at either end of
                // the first or last status itself.
                return CertStatuses != null ?
                    CertStatuses.Aggregate(string.Empty, (total, next) => string.Format("{0}, {1}", total, next))
                        .Trim(',', ' ') : "Нет данных";
            }
        }
        /// <summary>
        /// Кол-во назначений на доп. сроки с целью отсрочки.
        /// </summary>
        public int AdditionalWaveExamsCount { get; set; }

        /// <summary>
        /// Назначения на доп. сроки с целью отсрочки.
        /// </summary>
        public string AdditionalWaveExamsCountS
        {
            // Only the presence of assignments is shown here, not their count. Zero or a negative
            // count reads "Нет".
            get { return AdditionalWaveExamsCount > 0 ? "Есть" : "Нет"; }
        }

        /// <summary>
        /// Признак, что выбор был заблокирован(выбрано слишком много).
        /// </summary>
        public int Block { get; set; }
        /// <summary>
        /// Признак статуса блокировки.
        /// </summary>
        public bool Blocked
        {
            // Any positive Block value counts as blocked, and zero or a negative value does not.
            get { return Block > 0; }
        }
    }
}
