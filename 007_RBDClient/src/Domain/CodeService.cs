/*
 * Check-digit helpers. One computes a doubling check digit for digit strings or longs. The other
 * tests that the last two digits of an 11-character code match a weighted sum of its first nine.
 */
using System;

namespace RBD.Client.Domain {
    public static class CodeService {

        /// <summary>
        /// Digits at even indexes, counted from the left, are doubled and their two digits summed;
        /// digits at odd indexes are added as is. Example "12": 2 + (1*2) = 4, so the result is
        /// (10-4)%10 = 6. Any non-digit throws, and an empty string gives 0.
        /// </summary>
        public static int GetControlDitig(string number) {
            int myOwnKz = 0;

            for (var i = number.Length - 1; i >= 0; i--) {
                var ch = number[i];
                if (!Char.IsDigit(ch)) {
                    throw new ArgumentException("Расчет контрольной цифры: аргумент должен быть числовым значением");
                }

                var digit = Convert.ToInt32(ch.ToString());
                if (i % 2 != 0) {
                    myOwnKz += digit;
                }
                else {
                    int tmp = digit * 2;
                    myOwnKz += tmp / 10 + tmp % 10;
                }
            }
            return (10 - (myOwnKz % 10)) % 10;
        }

        public static bool IsSnilsValid(string snils) {
            int intSnils=0;
            
            if (snils.Length < 11 ) return false;

            if(!int.TryParse(snils.Substring(0, 9), out intSnils)) return false;

            if (intSnils < 1001999 ) return false;

            // Non-digit check characters throw here instead of returning false. Characters after
            // the eleventh are ignored.
            int kz = int.Parse(snils.Substring(9, 2));          
            int sum = 0;
            // Weights run from 9 down to 1. For example, "112233445" sums to 95, so "11223344595"
            // passes. Sums above 101 are reduced mod 101, and a sum of 100 or 101 needs check
            // digits 00.
            for (int i = 0; i < snils.Substring(0, 9).Length; i++) {
                sum += (9 - i) * int.Parse(snils.Substring(i, 1));
            }
            while (sum > 101) sum %= 101;
            if (sum < 100 && kz == sum) return true;
            
            if ((sum == 100 || sum == 101) && (kz == 0)) return true;

            return false;
        }

        /// <summary>
        /// A negative value formats with a minus sign, so the string overload throws.
        /// </summary>
        public static int GetControlDitig(long number) {
            return GetControlDitig(number.ToString());
        }
    }
}
