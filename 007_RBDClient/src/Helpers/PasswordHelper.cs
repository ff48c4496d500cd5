/*
 * Generates eight-character passwords from two lowercase letters, two uppercase letters and four
 * digits. Each character is drawn with a cryptographic random generator, and the result is passed
 * through Shuffle so the groups are not in fixed positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using TELBETEC;

namespace RBD.Client.Helpers
{
    public static class PasswordHelper
    {
        static readonly RandomNumberGenerator random = RandomNumberGenerator.Create();

        static int NextIndex(int length)
        {
            var bytes = new byte[4];
            // The single shared generator is locked so that concurrent callers never use it at the
            // same time.
            lock (random)
            {
                random.GetBytes(bytes);
            }
            // The random 32-bit value is reduced modulo length, which picks an index from 0 to
            // length-1.
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)length);
        }

        public static string GeneratePass()
        {
            var l = new List<char>();
            
            l.AddRange(
                Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToLower(), 2)
                .Select(s => s[NextIndex(s.Length)]));

            l.AddRange(
                Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ", 2)
                .Select(s => s[NextIndex(s.Length)]));

            l.AddRange(
                Enumerable.Repeat("0123456789",4)
                 .Select(s => s[NextIndex(s.Length)]));

            return new string(l.Shuffle().ToArray());

        }
    }
}
