using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls.CardReportHelpers
{
    /// <summary>
    /// Параметры печати карточки участника
    /// </summary>
    public interface IParticipantCardReportParams
    {
        /// <summary>
        /// Персональные данные
        /// </summary>
        bool PersonalData { get; }
        /// <summary>
        /// Образование
        /// </summary>
        bool Education { get; }
        /// <summary>
        /// Заявленные предметы
        /// </summary>
        bool Registration { get; }
        /// <summary>
        /// Сертификаты
        /// </summary>
        bool Certificates { get; }
        /// <summary>
        /// сведения об экзаменах
        /// </summary>
        bool Exams { get; }
    }
}
