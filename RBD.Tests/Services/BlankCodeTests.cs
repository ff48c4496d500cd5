using System;
using NUnit.Framework;
using RBD.Client.Services.BlankCodeGenerators;

namespace RBD.Tests.Services
{
    [TestFixture]
    public class BlankCodeTests
    {
        // A blank's number is the running number of its code range, nine digits, and an EAN-13 check
        // digit taken over the number with the form's prefix 280 in front: 280000000001 -> 1.
        [Test]
        public void OpusBlankNumber_IsNineDigitsAndTheCheckDigitOverThePrefixedNumber()
        {
            Assert.That(OpusBlankCodeGenerator.ConstructBlankNumber(1), Is.EqualTo("0000000011"));
            // 280000123456: 2+0+0+1+3+5 = 11, 8+0+0+2+4+6 = 20 -> 11 + 60 = 71 -> 9
            Assert.That(OpusBlankCodeGenerator.ConstructBlankNumber(123456), Is.EqualTo("0001234569"));
        }

        // A running number of ten digits no longer fits the 12-digit EAN body: the rule refuses it.
        [Test]
        public void OpusBlankNumber_NumberPastNineDigits_IsRefused()
        {
            Assert.Throws<ArgumentException>(() => OpusBlankCodeGenerator.ConstructBlankNumber(1234567890));
        }

        // GVE answer sheets: six digits and the check digit over those six (weights 1,3 from the left).
        [Test]
        public void GveBlankNumber_IsSixDigitsAndTheirCheckDigit()
        {
            Assert.That(GveBlanksCodeGenerator.ConstructBlankNumber(42), Is.EqualTo("0000420"));
            Assert.That(GveBlanksCodeGenerator.ConstructBlankNumber(123456), Is.EqualTo("1234565"));
        }
    }
}
