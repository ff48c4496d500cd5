using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain
    {
    /// <summary>
    /// Категории участиков, справочник
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_ParticipantCategories", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcParticipantCategories : RbdcDictionary<RbdcParticipantCategories>
        {
        /// <summary>
        /// Формируем строку код-наименование
        /// </summary>
        /// <returns></returns>
        public virtual string GetCodeName()
            {
            // Yields text such as "3 - Name" for code 3; a null CategoryName gives "3 - ".
            return string.Format("{0} - {1}", CategoryCode, CategoryName);
            }

        /// <summary>
        /// Ключ в БД
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned)]
        public virtual int CategoryID { get; set; }

        /// <summary>
        /// Код категории участников
        /// </summary>
        [Property(NotNull = true)]
        public virtual int CategoryCode { get; set; }

        /// <summary>
        /// Название категории участников
        /// </summary>
        [Property(NotNull = true)]
        public virtual string CategoryName { get; set; }

        /// <summary>
        /// Признак является строчка выпускниками базового или текущего года
        /// Выпускники базового года с идентификатором 1
        /// </summary>
        public static readonly int ParticipantBaseOoCurrentYear = 1;

        /// <summary>
        /// Тип ОУ
        /// </summary>
        [BelongsTo("SchoolTypeFK")]
        public virtual RbdcSchoolTypes SchoolType { get; set; }

        /// <summary>
        /// Код объекта
        /// </summary>
        public override int CodeField
            {
            get
                {
                // The dictionary code is the primary key CategoryID, not CategoryCode, so the two
                // may differ.
                return CategoryID;
                }
            }

        /// <summary>
        /// Наименование объекта
        /// </summary>
        public override string NameField
            {
            get
                {
                return CategoryName;
                }
            }

        /// <summary>
        /// Возвращает первичный ключ объекта
        /// </summary>
        public override int PrimaryKey
            {
            get
                {
                // The key is assigned, not generated, so CategoryID must be set before saving.
                return CategoryID;
                }
            }
        }
    }
