/*
 * Maps one row of the rbdc_StationFormsFieldsHelper table to an ActiveRecord entity that holds a
 * form's type, number, name and sort value; each mapped property only reads and writes its private
 * backing field.
 */
using System;
using Castle.ActiveRecord;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Lazy loading lets NHibernate build proxy subclasses, so every mapped property must stay
    /// virtual.
    /// </summary>
    [Serializable]
    [ActiveRecord("rbdc_StationFormsFieldsHelper", Lazy = true)]
    public class RbdcStationFormsFieldsHelper : ActiveRecordBase<RbdcStationFormsFieldsHelper>
    {
        #region Property

        /// <summary>
        /// The key is Assigned, so callers must set Id before saving, since ActiveRecord will not
        /// generate it.
        /// </summary>
        private Guid id;

        /// <summary>
        /// Идентификатор записи
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "StationFormsFieldsHelperId")]
        public virtual Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Type, number and sort value are plain integer columns named after their properties;
        /// nothing here checks their range.
        /// </summary>
        private int _stationFormType;
        
        /// <summary>
        /// Тип формы
        /// </summary>
        [Property]
        public virtual int StationFormType
        {
            get { return _stationFormType; }
            set { _stationFormType = value; }
        }

        private int _stationFormnumber;

        /// <summary>
        /// Номер формы
        /// </summary>
        [Property]
        public virtual int StationFormNumber
        {
            get { return _stationFormnumber; }
            set { _stationFormnumber = value; }
        }

        private string _stationFormName;

        /// <summary>
        /// Имя формы
        /// </summary>
        [Property]
        public virtual string StationFormName
        {
            get { return _stationFormName; }
            set { _stationFormName = value; }
        }

        private int _sortBy;

        /// <summary>
        /// Поле сортировки
        /// </summary>
        [Property]
        public virtual int SortBy
        {
            get { return _sortBy; }
            set { _sortBy = value; }
        }

        #endregion Property
    }
}
