using System.Linq;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Названия типов теста из справочника dat_TestTypes.
    /// </summary>
    public static class DatTestTypesHelper
    {
        /// <summary>
        /// Название типа теста по его коду; код, которого нет в справочнике, даёт пустую строку.
        /// </summary>
        public static string GetTestTypeName(int testTypeCode)
        {
            var testType = DatTestTypes.FindAll().FirstOrDefault(x => x.TestTypeCode == testTypeCode);
            return testType != null ? testType.TestTypeName : string.Empty;
        }
    }
}
