using System;

namespace RBD.Client.Services
{
    /// <summary>
    /// Класс для работы с EAN8 и EAN13 кодами
    /// </summary>
    public static class EanService
    {
        /// <summary>
        /// Вычисление контрольной цифры по первым 12 знакам.
        /// </summary>
        /// <param name="code">Код длиной 12 цифр</param>
        /// <returns>Одна - контрольная цифра</returns>
        public static int CalculateChecksum(string code)
        {
            // Takes the 12 data digits without the check digit. A null code gives
            // ArgumentException here, not ArgumentNullException.
            if (code == null || code.Length != 12)
                throw new ArgumentException("Code length should be 12, i.e. excluding the checksum digit");

            int oddSum = 0, evenSum = 0, i = 0;
            int digit;

            for (; i < 12; i++)
            {
                if (!int.TryParse(code[i].ToString(), out digit))
                    throw new ArgumentException("Invalid character encountered in specified code.");

                // Indexes are counted from zero, so even indexes are the 1st, 3rd and later digits
                // with weight 1, and odd ones take weight 3.
                if ((i % 2) == 0)
                    evenSum += digit;
                else
                    oddSum += digit;
            }

            var sum = evenSum + (oddSum * 3);
            // The outer modulo makes a sum that is a multiple of 10 give 0, not 10. For
            // 400638133393 the sum is 89 and the check digit is 1.
            var i1 = (10 - (sum % 10)) % 10;
            return i1;
        }       
        /// <summary>
        /// Вычисление контрольной цифры по первым 6 знакам.
        /// </summary>
        /// <param name="code">Код длиной 6 цифр</param>
        /// <returns>Одна - контрольная цифра</returns>
        public static int CalculateChecksum7Digits(string code)
        {
            // Takes the first 6 digits of the check with the same 1,3 weighting from the left.
            if (code == null || code.Length != 6)
                throw new ArgumentException("Code length should be 6, i.e. excluding the checksum digit");

            int oddSum = 0, evenSum = 0, i = 0;
            int digit;

            for (; i < 6; i++)
            {
                if (!int.TryParse(code[i].ToString(), out digit))
                    throw new ArgumentException("Invalid character encountered in specified code.");

                if ((i % 2) == 0)
                    evenSum += digit;
                else
                    oddSum += digit;
            }

            // Example: for 123456 the sum is 9 + 3 × 12 = 45, so the check digit is 5.
            var sum = evenSum + (oddSum * 3);
            var i1 = (10 - (sum % 10)) % 10;
            return i1;
        }       
    }
}
