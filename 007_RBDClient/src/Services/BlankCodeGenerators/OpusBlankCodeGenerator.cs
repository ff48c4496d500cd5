/*
 * Builds a blank number: the 9-digit zero-padded variable part, followed by a checksum computed
 * over that part prefixed with the fixed blank code.
 */
namespace RBD.Client.Services.BlankCodeGenerators
{
    public static class OpusBlankCodeGenerator
    {
        private const int AbbyyBlankCode = 280;

        public static string ConstructBlankNumber(long variableNumber)
        {
            var fullBlankCode = string.Format("{0}{1:000000000}", AbbyyBlankCode, variableNumber);
            var checksum = EanService.CalculateChecksum(fullBlankCode);
            var blankNumber = string.Format("{0:000000000}{1}", variableNumber, checksum);
            return blankNumber;
        }
    }
}
