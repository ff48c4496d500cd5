/*
 * Base for cached dictionaries whose entries each belong to a class parallel. The static FindAll
 * hides the inherited one: it keeps only cached entries of one parallel code, picked through the
 * key resolved from the container. FindNameEntityAll builds on that filtered set.
 */
namespace RBD.Client.Domain.Base
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Castle.ActiveRecord;

    using RBD.Client.Common.Entity;
    using RBD.Client.Extensions;
    using TORNETOR.Client.Dto.Interfaces;

    public abstract class RbdcBaseParallelDictionary<T> : RbdcBaseDictionary<T>
        where T : ActiveRecordBase<T>, IRbdcParallelDictionary
    {
        /// <summary>
        /// Класс параллели
        /// </summary>
        [BelongsTo(Column = "ClassParallelID", NotNull = true)]
        public virtual RbdcClassParallels ClassParallel { get; set; }

        protected static IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        public static new HashSet<T> FindAll()
        {
            HashSet<T> result =  Cache.FindAll<T>();
            // Example: when IsGiaDistrib() is true only entries with ClassParallel.Code 9 stay,
            // otherwise only those with 11. A call made through the base type's FindAll skips this
            // filter.
            var parallelCode = Key.IsGiaDistrib() ? 9 : 11;
            result.RemoveWhere(x => x.ClassParallel.Code != parallelCode);
            return result;
        }

        public static List<INameEntity<int>> FindNameEntityAll()
        {
            return FindNameEntityAll(x => true);
        }

        public static List<INameEntity<int>> FindNameEntityAll(Func<T, bool> predicate)
        {
            // Sorting by SortBy, then by name, happens before the predicate, so filtered results
            // keep that order. Each pair takes its ID from CodeField.
            IOrderedEnumerable<T> all = FindAll().OrderBy(x => x.SortBy).ThenBy(x => x.NameField);
            return all.Where(item => predicate(item))
                      .Select(item => new NameEntity<int> { ID = item.CodeField, Name = item.NameField })
                      .Cast<INameEntity<int>>()
                      .ToList();
        }
    }
}
