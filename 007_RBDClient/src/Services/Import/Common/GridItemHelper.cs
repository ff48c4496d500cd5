/*
 * Extension methods on PropertyInfo that read GridItemAttribute from a property, including
 * inherited attributes, falling back to "---" and ImportGroup.Unknown when none is found.
 */
using System;
using System.Linq;
using System.Reflection;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Common
{
    public static class GridItemHelper
    {
        public static bool IsGridItemType(this PropertyInfo prop, Type type)
        {
            return (prop.GetGridItemAttribute(type) != null);
        }

        public static GridItemAttribute GetGridItemAttribute(this PropertyInfo prop, Type type)
        {
            // The caller supplies the attribute type; if it is not GridItemAttribute or derived
            // from it, the cast gives null and every helper takes its fallback.
            return prop.GetCustomAttributes(type, true).FirstOrDefault() as GridItemAttribute;
        }

        public static string GetGridItemDescription(this PropertyInfo prop, Type type)
        {
            var attr = prop.GetGridItemAttribute(type);
            return (attr != null) ? attr.Description : "---";
        }

        public static ImportGroup GetImportGroupType(this PropertyInfo prop, Type type)
        {
            var attr = prop.GetGridItemAttribute(type);
            return (attr != null) ? attr.ImportGroup : ImportGroup.Unknown;
        }

        public static string GetImportGroupTypeName(this PropertyInfo prop, Type type)
        {
            return GetImportGroupType(prop, type).GetDescription();
        }
    }
}
