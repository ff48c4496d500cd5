using System;

namespace RBD.Client.Helpers
{
    public static class TestResultHelper
    {
        /// <summary>
        /// Получить значение признака из строки ЭИ открытого банка тестов
        /// </summary>
        /// <param name="testResult">строка ЭИ</param>
        /// <param name="number">номер признака</param>
        /// <returns>значение признака ЭИ</returns>
        public static bool? GetValue(string testResult, int number)
        {
            if (!string.IsNullOrEmpty(testResult))
            {
                // Flags are split on ")" and only the first character of each piece is read; for
                // "1)0)" flag 1 is true and flag 2 is false.
                string[] testResultItems = testResult.Split(new[] { ")" }, StringSplitOptions.RemoveEmptyEntries);
                if (testResultItems.Length >= number && number > 0)
                {
                    int value;
                    // A non-digit first character yields null, not false.
                    if (Int32.TryParse(testResultItems[number - 1][0].ToString(), out value))
                    {
                        return value > 0;
                    }
                }
            }
            // Null covers an empty string, a number outside 1..count and an unreadable flag.
            return null;
        }
    }
}
