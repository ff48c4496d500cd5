using System;
using RBD.Client.MVP;
using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.ParticipantCorrector
{
    /// <summary>
    /// Представление выполняющее корректировку распределения участников ОГЭ 
    /// </summary>
    public interface IParticipantCorrectorView : IView
    {
        /// <summary>
        /// Добавить участника
        /// </summary>
        /// <param name="participant">Участник ОГЭ</param>
        void AddParticipant(RbdParticipants participant);

        /// <summary>
        /// Событие отмены корректировки
        /// </summary>
        event EventHandler OnCancel;

        /// <summary>
        /// Задать процент выполнения
        /// </summary>
        /// <param name="percent">Процент</param>
        void SetProgress(int percent);
    }
}
