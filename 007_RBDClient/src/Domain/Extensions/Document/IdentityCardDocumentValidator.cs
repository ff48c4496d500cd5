/*
 * Checks an identity card number against nine characters (digits or one of twelve listed letters)
 * and exposes its templates; the series argument is never examined, and both series properties
 * return empty strings.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class IdentityCardDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            // The number is uppercased before matching, so lowercase forms of the listed letters
            // pass; an empty number yields only the "not filled" message.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(@"^(\d|А|В|С|О|Т|М|К|Н|Р|Х|Е|У){9}$").IsMatch(documentNumber.ToUpper()))
                yield return "Для данного типа документа номер должен состоять из 9 знаков:\n цифры от «0» до «9» и  12 букв кириллического алфавита А, В, Е, К, М, Н, О, Р, С, Т, У, Х";
        }

        /// <summary>
        /// This template is looser than Validate: it accepts any nine uppercase letters or digits,
        /// not only the twelve listed letters.
        /// </summary>
        public override string NumberTemplate
        {
            get { return @"(\p{Lu}|\d){9}"; }
        }

        public override string SeriesTemplate
        {
            get { return string.Empty; }
        }

        public override string FixedSeries
        {
            get { return string.Empty; }
        }
    }
}
