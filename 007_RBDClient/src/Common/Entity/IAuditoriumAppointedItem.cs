using System;
using RBD.Common.Interfaces;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// Extends IChooseExtension with the seats taken and the link between a station and an exam.
    /// SubjectCode and SubjectCodeName are read-only; the rest can be set.
    /// </summary>
    public interface IAuditoriumAppointedItem : IChooseExtension {

        #region ' == Readonly == '
        
        /// <summary>
        /// Наименование предмета
        /// </summary>
        string SubjectCodeName { get; }
        
        /// <summary>
        /// Код предмета
        /// </summary>
        int SubjectCode { get; }

        #endregion ' == Readonly == '

        /// <summary>
        /// Количество занятых аудиторией посадочных мест
        /// </summary>
        int AppliedAuditoriumsPlacesCount { get; set; }

        /// <summary>
        /// Номер записи экзамена
        /// </summary>
        int ExamGlobalID { get; set; }

        /// <summary>
        /// Идентификатор связи между станцией и экзаменом
        /// </summary>
        Guid StationsExamsID { get; set; }

        /// <summary>
        /// Запись была изменена
        /// </summary>
        bool HasChange { get; }

    }
}
