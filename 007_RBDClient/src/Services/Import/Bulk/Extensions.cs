using System;
using System.Linq;
using TORNETOR.Client.Dto.Common;

namespace RBD.Client.Services.Import.Bulk
{
    /// <summary>
    /// Where a DTO type's rows stand in a bulk load, from its [BulkTable]: the database table, the
    /// short name its XML file is named by, and the root tag of that file.
    /// </summary>
    public static class Extensions
    {
        public static string GetBulkTableName(Type dtoType)
        {
            var attribute = GetBulkTable(dtoType);
            return attribute != null ? attribute.TableName : null;
        }

        public static string GetBulkFileName(Type dtoType)
        {
            var attribute = GetBulkTable(dtoType);
            return attribute != null ? attribute.SchemaName : dtoType.Name;
        }

        /// <summary>The root tag as XmlSerializer names an array of the type when none is given.</summary>
        public static string GetBulkRootTagName(Type dtoType)
        {
            var attribute = GetBulkTable(dtoType);
            return attribute != null && !string.IsNullOrEmpty(attribute.RootTagName) ? attribute.RootTagName : "ArrayOf" + dtoType.Name;
        }

        public static BulkTableAttribute GetBulkTable(Type dtoType)
        {
            return dtoType.GetCustomAttributes(typeof(BulkTableAttribute), true).FirstOrDefault() as BulkTableAttribute;
        }
    }
}
