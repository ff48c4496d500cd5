using System;
using System.Linq;
using System.Text;
using RBD.Client.Domain.Nested;
using RBD.Client.Services;

namespace RBD.Client.Domain
{
    /// <summary>
    /// Код подтверждения участника (ParticipantCode): 12 random digits, the first not 0 (an empty
    /// code or "0" is a participant without one). Uniqueness is the caller's check
    /// (RbdParticipants.GenerateAuthCode asks ExistsByCode and makes another).
    /// </summary>
    public static class ParticipantAuthCodeGenerator
    {
        public const int AuthCodeLength = 12;

        /// <summary>
        /// A new code for the participant with this document; the document must be given.
        /// </summary>
        public static string GenerateAuthCode(Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            var code = new StringBuilder(AuthCodeLength);
            code.Append(1 + RandomGenerator.GetNext(9));
            while (code.Length < AuthCodeLength)
            {
                code.Append(RandomGenerator.GetNext(10));
            }
            return code.ToString();
        }
    }
}

namespace RBD.Client
{
    public static class AuthCodeExtensions
    {
        public const int AuthCodeGroupLength = 4;

        /// <summary>
        /// Код подтверждения (с пробелом): the digits in groups of four from the left, one space
        /// between them ("123456789012" → "1234 5678 9012"). A code already spaced gets the same
        /// form again; null, empty and codes with other characters than digits stay as they are.
        /// </summary>
        public static string ToAuthCodeFormat(this string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return code;
            }
            var digits = code.Replace(" ", string.Empty);
            if (digits.Length == 0 || !digits.All(char.IsDigit))
            {
                return code;
            }
            var result = new StringBuilder(digits.Length + digits.Length / AuthCodeGroupLength);
            for (var i = 0; i < digits.Length; i++)
            {
                if (i > 0 && i % AuthCodeGroupLength == 0)
                {
                    result.Append(' ');
                }
                result.Append(digits[i]);
            }
            return result.ToString();
        }
    }
}
