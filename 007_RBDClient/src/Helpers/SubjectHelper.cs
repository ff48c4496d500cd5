using System.Linq;

namespace RBD.Client.Helpers
{
    /// <summary>
    /// Помощник работы с предметами.
    /// </summary>
    public static class SubjectHelper
    {
        #region Public methods

        /// <summary>
        /// Возвращает имя специализации по имени предмета.
        /// </summary>
        /// <param name="subjectName">Имя предмета.</param>
        public static string GetSpecializationName(string subjectName)
        {
       
            // Checks run in this order and the first substring match wins, so a name containing
            // two keys maps by the earlier one.
            if (subjectName.Contains("Английский"))
                return "Английский язык";
            if (subjectName.Contains("Немецкий"))
                return "Немецкий язык";
            // "Француз" is a stem, so any form of the word matches.
            if (subjectName.Contains("Француз"))
                return "Французский язык";
            if (subjectName.Contains("Испанский"))
                return "Испанский язык";
            if (subjectName.Contains("Математика"))
                return "Математика";
            if (subjectName.Contains("Китайский"))
                return "Китайский язык";
            if (subjectName.Contains("История"))
                return "История";

            // Names with no known key are returned unchanged. A null name throws at the first
            // Contains.
            return subjectName;

        }

        /// <summary>
        /// Проверить является ли предмет ЕГЭ по математике.
        /// </summary>
        public static bool IsMathEge(int subjectCode)
        {
            // Only subject codes 2 and 22 count; any other code returns false.
            return new[] { 2, 22 }.Contains(subjectCode);
        }

        #endregion

    }
}
