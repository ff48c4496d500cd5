/*
 * Checks that a generated confirmation code is twelve digits with a non-zero first digit and is
 * shown as three groups of four. It also checks that ToAuthCodeFormat groups digits by four, keeps
 * spaced input in the same form and returns null and empty input unchanged.
 */
using System.Linq;
using NUnit.Framework;
using RBD.Client;
using RBD.Client.Domain;
using RBD.Client.Domain.Nested;

namespace RBD.Tests.Client.Domain.Participants
{
    /// <summary>
    /// Код подтверждения участника: made by ParticipantAuthCodeGenerator, shown through ToAuthCodeFormat.
    /// </summary>
    [TestFixture]
    public class AuthCodeTests
    {
        [Test]
        public void GeneratedCodeIsTwelveDigitsNotStartingWithZeroAndShownInGroupsOfFour()
        {
            var codes = Enumerable.Range(0, 50).Select(i => ParticipantAuthCodeGenerator.GenerateAuthCode(new Document())).ToArray();

            foreach (var code in codes)
            {
                StringAssert.IsMatch("^[1-9][0-9]{11}$", code);
                Assert.AreEqual(code.Substring(0, 4) + " " + code.Substring(4, 4) + " " + code.Substring(8, 4), code.ToAuthCodeFormat());
            }
            // 50 codes must give more than 45 distinct values, which allows a few repeats.
            Assert.Greater(codes.Distinct().Count(), 45);
        }

        [TestCase("0501200034500001", "0501 2000 3450 0001")]
        [TestCase("12345", "1234 5")]
        [TestCase("1234 5678 9012", "1234 5678 9012")]
        [TestCase("12 3456", "1234 56")]
        [TestCase("AB12", "AB12")]
        [TestCase("", "")]
        [TestCase(null, null)]
        public void FormatGroupsDigitsOnlyAndGivesTheSameFormAgain(string stored, string shown)
        {
            Assert.AreEqual(shown, stored.ToAuthCodeFormat());
        }
    }
}
