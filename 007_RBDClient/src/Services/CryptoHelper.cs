namespace RBD.Client.Services
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Encrypts the values the client keeps for itself: the connection string in the exe's config
    /// (ConfigService.AppConfigConnectionString) and the stored log rows (RbdLogService, SeatingLogService).
    /// AES with a key derived here; every value carries its own random IV in front of the cipher text,
    /// so the same value encrypts differently each time and decrypts on any machine.
    /// </summary>
    public static class CryptoHelper
    {
        private const string Passphrase = "RBD.Client.CryptoHelper";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("RBD.Client.Stored.Values");
        private const int Iterations = 1000;
        private const int IvLength = 16;

        private static byte[] _key;

        private static byte[] Key
        {
            get
            {
                if (_key == null)
                {
                    using (var derive = new Rfc2898DeriveBytes(Passphrase, Salt, Iterations))
                        _key = derive.GetBytes(32);
                }
                return _key;
            }
        }

        public static byte[] Encrypt(byte[] data)
        {
            if (data == null)
                return null;

            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        cs.FlushFinalBlock();
                        return ms.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Throws CryptographicException when the bytes were not made by Encrypt.
        /// </summary>
        public static byte[] Decrypt(byte[] data)
        {
            if (data == null)
                return null;
            if (data.Length < IvLength)
                throw new CryptographicException("The data is too short to be encrypted data.");

            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                var iv = new byte[IvLength];
                Array.Copy(data, iv, IvLength);
                aes.IV = iv;
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, IvLength, data.Length - IvLength);
                        cs.FlushFinalBlock();
                        return ms.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// The string's UTF-16 bytes, encrypted, as Base64; an empty string for null or empty.
        /// </summary>
        public static string EncryptAsUnicode(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            return Convert.ToBase64String(Encrypt(Encoding.Unicode.GetBytes(value)));
        }

        /// <summary>
        /// The reverse of EncryptAsUnicode; an empty string for null or empty.
        /// </summary>
        public static string DecryptAsUnicode(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            return Encoding.Unicode.GetString(Decrypt(Convert.FromBase64String(value)));
        }
    }
}
