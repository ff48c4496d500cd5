using System;

namespace RBD.Client.Services.Import.Profiles
{
    #region Возможные условия совпадений

    /// <summary>
    /// Возможные условия совпадений для Сотрудников ППЭ
    /// </summary>
    [Serializable]
    public class StationWorkerRules : MainRules
    {
        #region Fields

        /// <summary>
        /// Defaults are false; the property names become XML element names in saved profiles, so
        /// they must stay stable.
        /// </summary>
        bool _importWithoutSpecialization;
        bool _importWithChangedPeronalData;
        bool _importFullDuplicates;
        /// <summary>
        /// Names match the participant rules but are separate fields, so worker and participant
        /// settings are set independently.
        /// </summary>
        bool _importDeletedWithStationPlanning;
        bool _importDeletedWithSeating;

        #endregion

        #region Properties

        /// <summary>Импортировать сотрудников без предметов, к которым он привязан</summary>
        public bool ImportWithoutSpecialization
        {
            get { return _importWithoutSpecialization; }
            set { _importWithoutSpecialization = value; }
        }

        /// <summary>Импортировать с изменённой меткой</summary>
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
        public bool ImportDeletedWithStationPlanning
        {
            get { return _importDeletedWithStationPlanning; }
            set { _importDeletedWithStationPlanning = value; }
        }

        /// <summary>При изменении метататы если участник запланирован в ППЭ и попадает в диапазон запрещенного дня по экзамену и уже отмечен маркером</summary>
        public bool ImportDeletedWithSeating
        {
            get { return _importDeletedWithSeating; }
            set { _importDeletedWithSeating = value; }
        }

        #endregion
    }

    #endregion
}
