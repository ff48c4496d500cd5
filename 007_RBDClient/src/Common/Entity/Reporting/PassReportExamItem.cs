using RBD.Common.Enums;
using RBD.Client.Domain;
using System;
using System.Collections.Generic;
using RBD;

namespace RBD.Client.Common.Entity.Reporting
{
    /// <summary>
    /// Элемент списка предметов в пропусках
    /// </summary>
    public class PassReportExamItem
    {
        #region Private members

        private string _authCode;

        #endregion
        /// <summary>
        /// Every new exam item starts at 10:00 unless ExamTime is set afterwards.
        /// </summary>
        public PassReportExamItem()
        {
            ExamTime = TimeSpan.FromHours(10); //дефолтное время
        }

        #region Properties

        /// <summary>
        /// ID ОО
        /// </summary>
        public Guid SchoolId { get; set; }

        /// <summary>
        /// Код ОО
        /// </summary>
        public int SchoolCode { get; set; }
        /// <summary>
        /// ID участника ГИА
        /// </summary>
        public Guid ParticipantId { get; set; }
        
        /// <summary>
        /// Код участника
        /// </summary>
        public string ParticipantCode { get; set; }

        /// <summary>
        /// Фамилия участника
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя участника
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Отчество участника
        /// </summary>
        public string SecondName { get; set; }

        /// <summary>
        /// Серия документа, удостоверяющего личность
        /// </summary>
        public string DocumentSeries { get; set; }

        /// <summary>
        /// Номер документа, удостоверяющего личность
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Параллель
        /// </summary>
        public string PClass { get; set; }

        /// <summary>
        /// Запретить ОИВ (0,1)
        /// </summary>
        public int NotGiaAllowed { get; set; }

        /// <summary>
        /// Логин участника
        /// </summary>
        public string MpguLogin { get; set; }

        /// <summary>
        /// Пароль участника
        /// </summary>
        public string MpguPassword { get; set; }

        /// <summary>
        /// Код подтверждения (с пробелом)
        /// </summary>
        public string AuthCode
        {
            // The raw code is stored as given and formatted only on read; the getter calls
            // ToAuthCodeFormat on a null field too when nothing was set.
            get
            {
                return _authCode.ToAuthCodeFormat();
            }
            set
            {
                _authCode = value;
            }
        }

        /// <summary>
        /// ID экзамена
        /// </summary>
        public int ExamGlobalId { get; set; }

        /// <summary>
        /// Код элемента повышенной сложности
        /// </summary>
        public int ExamFormatCode { get; set; }
        /// <summary>
        /// Код предмета
        /// </summary>
        public int SubjectCode { get; set; }

        /// <summary>
        /// Название предмета
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// Предмет с формой ЭПС (для совместимости)
        /// </summary>
        public string SubjName
        {
            get
            {
                // Only form code 5 gets the short description of ExamFormatCode appended in
                // brackets, e.g. "SubjectName (short form)"; other forms show the plain name.
                if (TestTypeCode == 5)
                    return $"{SubjectName} ({((RBD.Common.Enums.ExamFormatCode)ExamFormatCode).GetDescriptionShort()})";
                return SubjectName;
            }
        }

        /// <summary>
        /// Дата экзамена
        /// </summary>
        public string ExamDate { get; set; }

        /// <summary>
        /// Время экзамена
        /// </summary>
        public TimeSpan ExamTime { get; set; }

        /// <summary>
        /// Код ППЭ
        /// </summary>
        public int StationCode { get; set; }

        /// <summary>
        /// Адрес ППЭ
        /// </summary>
        public string StationAddress { get; set; }

        /// <summary>
        /// Название ППЭ
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// ID связки
        /// </summary>
        public Guid ParticipantsExamsID { get; set; }

        /// <summary>
        /// Код формы ГИА (7 - ГВЭ, 5 - ОГЭ, 10 - ЕГЭ)
        /// </summary>
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Текст на бланке для формы ГИА
        /// </summary>
        public string TestTypeDesc
        {
            // Recomputed on each read from TestTypeCode through ToGia, so it always follows the
            // current code.
            get
            {
                return RBD.Client.Domain.GiaTypeExtensions.ToGia(this.TestTypeCode).GetDescription();
            }
        }

        /// <summary>
        /// 0 - регистрация активна, > 0 - регистрация запрещена для ОИВ
        /// </summary>
        public int BlockedInt { get; set; }

        /// <summary>
        /// Регистрация запрещена для ОИВ
        /// </summary>
        public bool Blocked
        {
            // Any positive value counts as blocked, not only 1; zero and negatives read as active.
            get
            {
                return BlockedInt > 0;
            }
        }

        /// <summary>
        /// Дата запрета регистрации 
        /// </summary>
        public string BlockedDate { get; set; }

        /// <summary>
        /// Причина запрета регистрации 
        /// </summary>
        public string BlockedReason { get; set; }
        #endregion
    }

    /// <summary>
    /// Helpers that reshape pass records for printing.
    /// </summary>
    public static class PassReportItemExtensions
    {
        /// <summary>
        /// Разбивает запись DataSet для пропусков по одному предмету (несколько записей)
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static IEnumerable<PassReportItem> Split(this PassReportItem ds)
        {
            // Lazy iterator: nothing is cloned until enumerated, and each enumeration makes new
            // clones. An empty Exams list yields nothing; a null one throws on first MoveNext.
            for (var i = 0; i < ds.Exams.Count; i++)
            {
                // The clone keeps the school fields; only its exam list is replaced below.
                var item = (PassReportItem)ds.Clone();
                // A new one-item list per pass, so the passes do not share or alter the source
                // list; the exam item itself is the same object, not a copy. Three exams give
                // three passes.
                item.Exams = new List<PassReportExamItem>() { ds.Exams[i] };
                yield return item;
            }
        }
    }
}
