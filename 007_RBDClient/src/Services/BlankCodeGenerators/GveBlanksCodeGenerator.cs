/*
 * Builds a blank number by zero-padding the value to at least six digits and appending the check
 * character that EanService computes over that padded text, e.g. 42 gives "000042" plus its
 * checksum.
 */
namespace RBD.Client.Services.BlankCodeGenerators
{
    using System.Security.Cryptography;

    public static class GveBlanksCodeGenerator
    {
        public static string ConstructBlankNumber(long variableNumber)
        {
            var variableNumberString = string.Format("{0:000000}", variableNumber);
            var checksum = EanService.CalculateChecksum7Digits(variableNumberString);
            var finalBlankNumber = string.Format("{0:000000}{1}", variableNumber, checksum);
            return finalBlankNumber;
        }
    }
}
