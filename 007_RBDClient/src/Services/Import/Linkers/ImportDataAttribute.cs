namespace RBD.Client.Services.Import.Linkers
{
    using System;

    using Base;

    using DataSource;

    using RBD.Common.Enums;

    /// <summary>
    /// Атрибут предназначенный для задания связи между данными из базы и загруженными данными с помощью линкера.
    /// </summary>
    public class ImportDataAttribute : Attribute
    {
        private readonly Type _linkerType;
        private readonly ImportGroup _group;

        /// <summary>
        /// Получить тип линкера предназначенного для свяжки загруженных данных.
        /// </summary>
        public Type LinkerType
        {
            get { return _linkerType; }
        }

        public ImportGroup Group
        {
            get { return _group; }
        }

        /// <summary>
        /// Получить активность данного ассоциированного логического блока на основе активной политики.
        /// </summary>
        public bool IsActive
        {
            // A new policy instance is made on every read, so the result follows the policy's
            // current state and is never cached. ActivePolicy must name a type derived from
            // ImportDataPolicy with a public parameterless constructor, or the cast or the
            // creation throws.
            get { return ((ImportDataPolicy)Activator.CreateInstance(ActivePolicy)).Active; }
        }

        /// <summary>
        /// Получить или определить активную политику для данного блока.
        /// Если будет установлено значение null то будет автоматически установлено <see cref="ImportDataPolicy"/>
        /// </summary>
        public Type ActivePolicy { get; set; }

        /// <summary>
        /// Инициализация класса <see cref="ImportDataAttribute"/>.
        /// </summary>
        /// <param name="group">Группа связываемых данных.</param>
        public ImportDataAttribute(ImportGroup group)
        {
            // Without a linker type this attribute only tags a group, and CreateLinker cannot
            // build a linker from it.
            _group = group;
            // Политика по умолчанию всегда активно
            ActivePolicy = typeof(ImportDataPolicy);
        }

        /// <summary>
        /// Инициализация класса <see cref="ImportDataAttribute"/>.
        /// </summary>
        /// <param name="linkerType">Тип линкера.</param>
        /// <param name="group">Группа связываемых данных.</param>
        public ImportDataAttribute(Type linkerType, ImportGroup group)
        : this(group)
        {
            // The linker type must have a constructor taking (ImportDataSource, ImportGroup,
            // bool).
            _linkerType = linkerType;
        }

        /// <summary>
        /// Создать линкер согласно информации в данном аттрибуте.
        /// </summary>
        /// <param name="data">Информация используемая в линкере.</param>
        /// <returns>Линкер.</returns>
        public ILinker CreateLinker(ImportDataSource data)
        {
            // The third argument, true, always asks the linker to fill stored items. A type that
            // does not implement ILinker yields null here rather than an exception.
            return Activator.CreateInstance(_linkerType, new object[] { data, _group, true }) as ILinker;
        }
    }

    /// <summary>
    /// Представляет политику геттера для активного свойства для <see cref="ImportDataAttribute"/>.
    /// </summary>
    public class ImportDataPolicy
    {
        /// <summary>
        /// Получить или определить хранимое состояние активности.
        /// </summary>
        public virtual bool Active
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Представляет деактивную политику.
    /// </summary>
    public class DisabledImportDataPolicy : ImportDataPolicy
    {
        /// <summary>
        /// Получить или определить хранимое состояние активности.
        /// Всегда возвращается <see cref="false"/>.
        /// </summary>
        public override bool Active
        {
            get { return false; }
        }
    }

    /// <summary>
    /// Представляет политику для импорта документов.
    /// </summary>
    public class RennefenGia9ImportDataPolicy : ImportDataPolicy
    {
        /// <summary>
        /// Получить или определить хранимое состояние активности.
        /// </summary>
        public override bool Active
        {
            // Activity follows the ParticipantDocuments module flag at the moment of the read.
            get { return Modules.ParticipantDocuments; }
        }
    }
}
