/*
 * Produces lowercase hex MD5 digests of UTF-8 text or raw bytes, and checks bytes against an
 * expected digest while ignoring letter case.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace RBD.Client.Services
{
	internal static class CryptoService
	{
		public static string GetMd5Hash(string text)
		{
			var bytes = System.Text.Encoding.UTF8.GetBytes(text);
			return GetMd5Hash(bytes);
		}

		public static string GetMd5Hash(Byte[] input)
		{
			var md5 = MD5.Create();
			Byte[] data = md5.ComputeHash(input);
			var resBuilder = new System.Text.StringBuilder();
			for (int i = 0; i < data.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, e.g. 10 gives "0a", so the 16-byte
				// digest yields a 32-character string.
				resBuilder.Append(data[i].ToString("x2"));
			}
			return resBuilder.ToString();
		}

		public static bool VerifyMd5Hash(Byte[] input, string hash)
		{
			string hashOfInput = GetMd5Hash(input);
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			return 0 == comparer.Compare(hashOfInput, hash);
		}
	}
}
