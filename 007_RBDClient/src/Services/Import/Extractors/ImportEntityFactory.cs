using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Linkers;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Extractors
{
    /// <summary>
    /// The import data source's collections by the type name a CSV file carries
    /// ("77_exams.cs_" is the collection Exams): a fresh DTO to read a record into, and the
    /// collection the read records go to.
    /// </summary>
    public static class ImportEntityFactory
    {
        /// <summary>
        /// A new DTO of the collection's type, or null when no collection has that name (a DTO type
        /// the CSV reader does not visit throws on its first record, see DtoBase.Visit).
        /// </summary>
        public static DtoBase GetInstanceOfDto(string name)
        {
            var dtoType = GetDtoType(FindCollection(name));
            return dtoType == null ? null : (DtoBase)Activator.CreateInstance(dtoType);
        }

        /// <summary>
        /// Adds the read records to the collection of that name in the deserialized data; records of
        /// another type than the collection's are left out.
        /// </summary>
        public static void FillCollectionByName(DeserializedData deserialized, string name, IEnumerable<IImportEntity> items)
        {
            var collection = FindCollection(name);
            if (collection == null)
                return;
            var list = (IList)collection.GetValue(deserialized.Data, null);
            var itemType = collection.PropertyType.GetGenericArguments()[0];
            foreach (var item in items.Where(itemType.IsInstanceOfType))
                list.Add(item);
        }

        private static PropertyInfo FindCollection(string name)
        {
            return typeof(ImportDataSource).GetProperties()
                .Where(p => p.GetCustomAttributes(typeof(ImportDataAttribute), true).Any())
                .FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// TDto of a List&lt;TEntity&gt; collection whose TEntity is (or derives from) ImportEntity&lt;TDto&gt;.
        /// </summary>
        private static Type GetDtoType(PropertyInfo collection)
        {
            if (collection == null || !collection.PropertyType.IsGenericType)
                return null;
            for (var type = collection.PropertyType.GetGenericArguments()[0]; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ImportEntity<>))
                    return type.GetGenericArguments()[0];
            }
            return null;
        }
    }
}
