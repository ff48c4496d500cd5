/*
 * Tests single ExamForm flags with a bitwise AND, so a value holding both Computer and Voice
 * passes both checks.
 */
namespace RBD.Client.Extensions
{
    using RBD.Common.Enums;
    
    public static class ExamFormExtensions
    {
        public static bool CanComputer (this ExamForm examForm)
        {
            return ((ExamForm)examForm & ExamForm.Computer) > 0;
        }

        public static bool CanVerbal (this ExamForm examForm)
        {
            return ((ExamForm)examForm & ExamForm.Voice) > 0;
        }
    }
}
