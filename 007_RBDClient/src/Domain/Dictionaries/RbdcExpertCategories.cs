using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    /// <summary>
    /// Запись в таблице, в которой содержится справочник «Категории аттестованности экспертов»
    /// </summary>
    [System.Serializable]
    [ActiveRecord("rbdc_ExpertCategories", Lazy = true, Cache = CacheEnum.ReadWrite)]
    public class RbdcExpertCategories : RbdcBaseDictionary<RbdcExpertCategories>
    {
        /// <summary>
        /// Категории экспертов для которых доступен третий этап проверки
        /// </summary>
        public static readonly int[] ThirdCheckAllowedIds = new int[] { 2, 3 };

        /// <summary>
        /// Первая категория
        /// </summary>
        public static readonly int FistCategory = 1;

        /// <summary>
        /// The key is assigned, not generated, so every new record must be given its id before it
        /// is saved.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Assigned, "ExpertCategoryID")]
        public override int Id { get; set; }


        [Property("ExpertCategoryCode", NotNull = true)]
        public override int Code { get; set; }


        [Property("ExpertCategoryName", NotNull = true)]
        public override string Name { get; set; }
        
        /// <summary>
        /// Получение списка <see cref="INameEntity{T}"/>
        /// </summary>
        public static List<INameEntity<int>> GetNameEntities()
        {
            // FindAll loads every category row; an empty table yields an empty list, not null.
            var values = FindAll().Select(i => new NameEntity<int>()
            {
                ID = i.Id,
                Name = i.Name
            }).ToList();
            // The cast to the interface lets callers get a list typed by INameEntity rather than
            // by the concrete NameEntity.
            var baseValues = values.OfType<INameEntity<int>>().ToList();
            return baseValues;
        }
    }
}
