/*
 * Holds one appeal task row: its ids, task number and two answers for that task. TaskType can be
 * set but not read from outside; it drives both the display name and how each answer is normalised
 * on read, while the raw answers stay in the backing fields.
 */
using System;
using RBD.Common.Enums;
using RBD.Client.Domain.Consolidation;

namespace RBD.Client.Common.Entity {
    public class ParticipantAppealTasks {
        /// <summary>
        /// Идентификатор задания.
        /// </summary>
        public Guid AppealTaskID { get; set; }
        /// <summary>
        /// Идентификатор апелляции.
        /// </summary>
        public Guid AppealFK { get; set; }
        /// <summary>
        /// Тип.
        /// </summary>
        public TaskType TaskType { private get; set; }
        /// <summary>
        /// Наименование.
        /// </summary>
        public string TaskName {
            get {
                // The type's description and the number are joined with no separator between them.
                return string.Format("{0}{1}", TaskType.GetDescription(), TaskNumber);
            }
        }
        /// <summary>
        /// Номер.
        /// </summary>
        public int TaskNumber { get; set; }
        /// <summary>
        /// Ответ участника.
        /// </summary>
        public string OldValue {
            get {
                // Normalisation runs on every read, so setting TaskType after the answers still
                // changes what is returned.
                return AnswerExtensions.GetNormilizeAnswer(_oldValue, TaskType);
            }
            set { _oldValue = value; }
        }
        /// <summary>
        /// Ответ из ПРИОК.
        /// </summary>
        public string NewValue {
            get {
                return AnswerExtensions.GetNormilizeAnswer(_newValue, TaskType);
            }
            set { _newValue = value; }
        }
        /// <summary>
        /// Raw answers are kept exactly as assigned; only the getters normalise them.
        /// </summary>
        private string _oldValue;
        private string _newValue;
    }
}
