using System;

namespace RBD.Client.Services.Import.Profiles
{
    #region Возможные условия совпадений

    /// <summary>
    /// Возможные условия совпадений для Участников
    /// </summary>
    [Serializable]
    public class ParticipantRules : MainRules
    {
        #region Fields

        /// <summary>
        /// Each flag starts false, so a new profile takes over none of these cases until the user
        /// enables them.
        /// </summary>
        bool _importWithDeletedExams;
        bool _importParticipantsZeroExams;
        bool _importWithChangedPeronalData;
        /// <summary>
        /// Serialized into the profile XML through the public properties, so renaming a property
        /// breaks loading of saved profiles.
        /// </summary>
        bool _importFullDuplicates;
        bool _importDeletedWithPlanningInStation;
        bool _importDeletedExamsPlanningInStation;
        bool _importDeletedWithSeat;
        bool _importDeletedWithBlanks;
        bool _importBlocked;

        #endregion

        #region Properties

        /// <summary>Удаленные участники</summary>
        public bool ImportWithDeletedExams
        {
            // Plain field access with no checks, so any combination of flags is accepted and left
            // to the import wizard to interpret.
            get { return _importWithDeletedExams; }
            set { _importWithDeletedExams = value; }
        }

        /// <summary>Участники не участвующие в экзаменах</summary>
        public bool ImportParticipantsZeroExams
        {
            get { return _importParticipantsZeroExams; }
            set { _importParticipantsZeroExams = value; }
        }

        /// <summary>Импортировать с изменёнными персональными данными</summary>
        public bool ImportWithChangedPeronalData
        {
            get { return _importWithChangedPeronalData; }
            set { _importWithChangedPeronalData = value; }
        }

        /// <summary>Импортировать полных дублей</summary>
        public bool ImportFullDuplicates
        {
            get { return _importFullDuplicates; }
            set { _importFullDuplicates = value; }
        }

        /// <summary>При планировании участника в ППЭ попашие в диапазон запрещенного дня</summary>
        public bool ImportDeletedWithPlanningInStation
        {
            // Both planning flags cover a participant falling into a forbidden day; this one when
            // the participant is planned, the next one when the exam is planned.
            get { return _importDeletedWithPlanningInStation; }
            set { _importDeletedWithPlanningInStation = value; }
        }

        /// <summary>При планировании экзамена в ППЭ участник попадает в диапазон запрещенного дня</summary>
        public bool ImportDeletedExamsPlanningInStation
        {
            get { return _importDeletedExamsPlanningInStation; }
            set { _importDeletedExamsPlanningInStation = value; }
        }

        /// <summary>При изменении медататы если участник запланирован в ППЭ, попадает в диапазон запрещенного дня по экзамену, но уже задан для участника</summary>
        public bool ImportDeletedWithSeat
        {
            // The seat and blank flags are separate because a participant with issued blanks is a
            // stronger case than one with only a seat.
            get { return _importDeletedWithSeat; }
            set { _importDeletedWithSeat = value; }
        }

        /// <summary>При изменении медататы если участник запланирован в ППЭ, попадает в диапазон запрещенного дня по экзамену и уже задан для него бланк</summary>
        public bool ImportDeletedWithBlanks
        {
            get { return _importDeletedWithBlanks; }
            set { _importDeletedWithBlanks = value; }
        }

        /// <summary>Импортировать заблокированных участников</summary>
        public bool ImportBlocked
        {
            get { return _importBlocked; }
            set { _importBlocked = value; }
        }

        #endregion
    }

    #endregion
}
