using System;

namespace RBD.Client.Services.Import.Profiles
{
    #region Возможные условия совпадений

    /// <summary>
    /// Возможные условия совпадений для ППЭ
    /// </summary>
    [Serializable]
    public class StationRules : MainRules
    {
        #region Fields

        /// <summary>
        /// All flags default to false, so a fresh profile skips stations whose code or auditoriums
        /// changed.
        /// </summary>
        bool _importWithCodeChanged;
        bool _importWithIncorrectAuditoriums;
        bool _importWithoutAuditoriums;
        bool _importChangedWithPlanning;
        bool _importChangedWithSeating;

        #endregion

        #region Properties

        /// <summary>Импортировать ППЭ с измененным кодом</summary>
        public bool ImportWithCodeChanged
        {
            get { return _importWithCodeChanged; }
            set { _importWithCodeChanged = value; }
        }

        /// <summary>Импортировать ошибочные аудитории</summary>
        public bool ImportWithIncorrectAuditoriums
        {
            get { return _importWithIncorrectAuditoriums; }
            set { _importWithIncorrectAuditoriums = value; }
        }

        /// <summary>Импорт ППЭ без аудиторий</summary>
        public bool ImportWithoutAuditoriums
        {
            get { return _importWithoutAuditoriums; }
            set { _importWithoutAuditoriums = value; }
        }

        /// <summary>Изменение ППЭ с назначением на экзамен при условии,что назначение не попадет под условие запрета</summary>
        public bool ImportChangedWithPlanning
        {
            // Planning and seating changes are only taken over when the assignment does not hit a
            // forbidden condition; these flags do not override that.
            get { return _importChangedWithPlanning; }
            set { _importChangedWithPlanning = value; }
        }

        /// <summary>Изменение ППЭ с назначением на экзамен, с назначением аудитории при условии,что назначение не попадет под условие запрета</summary>
        public bool ImportChangedWithSeating
        {
            get { return _importChangedWithSeating; }
            set { _importChangedWithSeating = value; }
        }

        #endregion
    }

    #endregion
}
