/*
 * Supplies random integers from one shared cryptographic generator created once in the static
 * constructor; each call fills a fresh four-byte buffer and converts it. GetNext(maxValue) takes
 * the absolute remainder, giving 0 to maxValue-1 for positive maxValue; a maxValue of zero throws.
 */
using System;
using System.Security.Cryptography;

namespace RBD.Client.Services
{
    public static class RandomGenerator
    {
        private static readonly RandomNumberGenerator Generator;

        static RandomGenerator()
        {
            Generator = RandomNumberGenerator.Create();
        }

        public static int GetNext()
        {
            var randomNumber = new byte[sizeof(int)];
            Generator.GetBytes(randomNumber);
            return BitConverter.ToInt32(randomNumber, 0);
        }

        public static uint GetNextUnsigned()
        {
            var randomNumber = new byte[sizeof(uint)];
            Generator.GetBytes(randomNumber);
            return BitConverter.ToUInt32(randomNumber, 0);
        }

        public static int GetNext(int maxValue)
        {
            return Math.Abs(GetNext() % maxValue);
        }
    }
}
