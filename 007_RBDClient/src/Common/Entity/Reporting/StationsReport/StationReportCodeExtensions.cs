/*
 * Reads report metadata attached as attributes to StationReportCode members. Both lookups scan the
 * public static fields of the enum by reflection and match a field by its integer value. They
 * return the first attribute of the wanted kind, or null when none is found.
 */
namespace RBD.Client.Common.Entity.Reporting.StationsReport
{
    public static class StationReportCodeExtensions
    {
        public static ReportInfoAttribute GetInfo(this StationReportCode item)
        {
            var enumType = typeof(StationReportCode);
            var fieldInfos = enumType.GetFields(System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo fi in fieldInfos)
            {
                // The unboxing cast to int needs the enum's underlying type to be int. If a
                // matching field has no attribute, the scan goes on to any later field with the
                // same value.
                if ((int)fi.GetValue(null) != (int)item)
                    continue;
                var attributes =
                    fi.GetCustomAttributes(typeof(ReportInfoAttribute), true);
                foreach (ReportInfoAttribute attribute in attributes)
                {
                    // Only the first attribute returned is used, and any others are ignored.
                    return attribute;
                }
            }
            return null;
        }

        public static string GetTemplateFileName(this StationReportCode item)
        {
            var enumType = typeof(StationReportCode);
            var fieldInfos = enumType.GetFields(System.Reflection.BindingFlags.Static |
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.GetField);
            foreach (System.Reflection.FieldInfo fi in fieldInfos)
            {
                if ((int)fi.GetValue(null) != (int)item)
                    continue;
                var attributes =
                    fi.GetCustomAttributes(typeof(ReportNameAttribute), true);
                foreach (ReportNameAttribute attribute in attributes)
                {
                    return attribute.FileName;
                }
            }
            return null;
        }
    }
}
