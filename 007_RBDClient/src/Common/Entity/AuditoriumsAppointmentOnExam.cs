using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Common.Enums;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// One classroom's assignment to exams at a station. It tracks edits by comparing a hash taken
    /// at Init with the current one.
    /// </summary>
    public class AuditoriumsAppointmentOnExam
    {
        private int InitHash { get; set; }

        /// <summary>
        /// Инизиализиация для сличения хешей
        /// </summary>
        public void Init()
        {
            // Call this after loading, or HasChange will compare against zero.
            InitHash = GetHashCode();
        }

        /// <summary>
        /// Переопределение Гет Хеша
        /// </summary>
        public override int GetHashCode()
        {
            // Only ExamFormatCode feeds the hash, so changing any other field never moves it. A
            // null code hashes like 0, giving 17.
            var hash = 17;
            hash = hash ^ (ExamFormatCode ?? 0);
            return hash;
        }

        public AuditoriumsAppointmentOnExam()
        {
            // Starts empty so that Choose, OnExamsPlace and OnExamAppointed never hit a null list.
            Appointed = new List<IAuditoriumAppointedItem>(); 
        }

        /// <summary>
        /// индентификатор Пункта Проведения Экзамена
        /// </summary>
        public Guid StationId { get; set; }
        /// <summary>
        /// Индентификатор аудитории
        /// </summary>
        public Guid AuditoryId { get; set; }
        /// <summary>
        /// Код Аудитории
        /// </summary>
        public string AuditoryCode { get; set; }

        /// <summary>
        /// Название Аудитории
        /// </summary>
        public string AuditoryName { get; set; }
        /// <summary>
        /// Вместимость Аудитории
        /// </summary>
        public int Volume { get; set; }

        public List<IAuditoriumAppointedItem> Appointed { get; set; }


        /// <summary>
        /// Флаги сдачи - Предметы/Профили
        /// </summary>
        public int[] SubjectProf { get; set; }

        /// <summary>
        /// Флаг Сдачи Лаборатории
        /// </summary>
        public bool IsLab { get; set; }

        /// <summary>
        /// Формат Экзамена
        /// </summary>
        public int? ExamFormatCode { get; set; }

        /// <summary>
        /// Установка флага Лаборатории
        /// </summary>
        public int IsLabInt
        {
            // Write-only setter for an integer source. Any positive value sets the flag, and zero
            // or a negative value clears it.
            set { IsLab = value > 0; }
        }

        public bool VideoControl { get; set; }

        /// <summary>
        /// Установка флага Видеонаблюдения
        /// </summary>
        public int VideoControlInt
        {
            // Same rule as IsLabInt: only values above zero turn the flag on.
            set { VideoControl = value > 0; }
        }

        /// <summary>
        /// Поле Занято
        /// </summary>
        public bool Choose
        {
            // True once any exam item has at least one place applied.
            get { return Appointed.Any(x => x.AppliedAuditoriumsPlacesCount > 0); }
        }

        /// <summary>
        /// Потенциал аудитории
        /// </summary>
        public LimitPotencial LimitPotencial { get; set; }

        /// <summary>
        /// Отображение Имени Потенциала
        /// </summary>
        public string LimitPotencialName 
        {
            // Depends on LimitPotencial having a description. The shown code does no null check.
            get { return LimitPotencial.GetDescription(); } 
        }

        /// <summary>
        /// Предметы (профили) через запятую, которые сдает в данной аудитории
        /// </summary>
        public string OnExamAppointed
        {
            get
            {
                var res = "";
                // Получаем все предметы
                foreach (var item in Appointed)
                {

                    // Items with no applied places are left out of the list.
                    if (item.AppliedAuditoriumsPlacesCount == 0)
                        continue;
                    // The result is used without a null check, so an unknown ExamGlobalID would
                    // throw here.
                    var exms = RBD.Client.Domain.DatExams.Find(item.ExamGlobalID);

                    res += string.Format("{0}{1},",
                                        exms.SubjectCode.SubjectCodeName,
                                        "(" +
                                        item.AppliedAuditoriumsPlacesCount +
                                        ")");
                }

                // The prefix counts items flagged Choose, not the items listed. For example, two
                // chosen items give "2:Math(10),Physics(5)".
                return (Appointed.Count(x=>x.Choose) > 1) ? Appointed.Count(x => x.Choose) + ":" + res.TrimEnd(',')  : res.TrimEnd(',');
            }
            // Empty setter, so assignments are ignored.
            set { }
        }
        /// <summary>
        /// Количество мест на экзамен в данной аудитории
        /// </summary>
        public int OnExamsPlace
        {
            // Total applied places across all exam items. An empty list gives 0.
            get { return Appointed.Sum(x => x.AppliedAuditoriumsPlacesCount); }
        }

        /// <summary>
        /// Сдающиет предметы на профиль
        /// </summary>
        public string SubjectProfName
        {
            get
            {
                var res = "";
                var c = 0;
                // Throws if SubjectProf is null. The IDs are sorted so the names come out in a
                // stable order.
                foreach (int item in SubjectProf.OrderBy(x => x))
                {
                    var exms = RBD.Client.Domain.DatSubjects.Find(item);
                    // Only subjects with TestTypeCode 4 are named and counted.
                    if (exms.TestTypeCode == 4)
                    {
                        res += exms.SubjectName + ",";
                        c++;
                    }
                }

                // The count prefix appears only when more than one subject matched, for example
                // "3: A,B,C".
                return (c > 1) ? c + ": " + res.TrimEnd(',') : res.TrimEnd(',');
            }
        }

        #region Поля для хранения значении сделанных рукой пользователя (на грид)

        /// <summary>
        /// Поле для хранения временных данных предметов для рисования в гриде
        /// </summary>
        public int? tmp_SubjectProf { get; set; }

        /// <summary>
        /// Поле для хранения временных данных количества мест занимаемое, для рисования в гриде
        /// </summary>
        public int? tmp_AppliedAuditoriumsPCnt { get; set; }

        /// <summary>
        /// Поле для хранения временных данных индентификатора предмета для рисования в гриде
        /// </summary>
        public int? tmp_ExamGlobalID { get; set; }

        /// <summary>
        /// Поле для хранения временных данных о StationsExamsId
        /// </summary>
        public Guid? tmp_StationsExamsID { get; set; }

        #endregion

        /// <summary>
        /// Проверка был ли сделан ручками выбор аудитории для предметов по факту, 
        /// Если да, то вернем true, иначе false.
        /// </summary>
        public bool HasChange
        {
            get
            {
                // True when the format code changed and some item exists, or when any changed item
                // either already has a StationsExamsID or is new with places applied. A new item
                // with zero places is ignored.
                return (InitHash != GetHashCode() && Appointed.Any()) ||
                       Appointed.Any(
                           c =>
                           c.HasChange &&
                           ((c.StationsExamsID == Guid.Empty && c.AppliedAuditoriumsPlacesCount > 0) ||
                            c.StationsExamsID != Guid.Empty));
            }
        }
    }
}
