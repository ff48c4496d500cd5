/*
 * Turns a stored Variant_A answer into display text: "0" becomes "Нет" and the single-bit values
 * 1, 2, 4 and 8 become option numbers 1 to 4.
 */
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Extensions;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Consolidation
{
    public static class AnswerExtensions
    {
        public static string GetNormilizeAnswer(this string answer, TaskType taskType)
        {
            if (taskType == TaskType.Variant_A)
            {
                // Example: "8" returns "4". Combined values such as "3" or "12", and any other
                // string, are returned unchanged, as are answers of every other task type.
                switch (answer)
                {
                    case "0":
                        return "Нет";
                    case "1":
                        return "1";
                    case "2":
                        return "2";
                    case "4":
                        return "3";
                    case "8":
                        return "4";
                }
                
                return answer;
            }
            
            return answer; 
        }

    }
}
