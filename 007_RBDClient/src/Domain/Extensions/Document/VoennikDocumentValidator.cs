/*
 * Checks a series of two letters and a number of seven digits, yielding a message for each failing
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class VoennikDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            // The series check does not use SeriesTemplate: it passes only when the IsCyrillic
            // extension holds, the length is exactly 2 and there is no dot.
            if (string.IsNullOrEmpty(documentSeries))
                yield return "Серия документа не заполнена";
            else if (!(documentSeries.IsCyrillic() && documentSeries.Length == 2 && !documentSeries.Contains(".")))
                yield return "Для данного типа документа серия должна состоять из 2-х букв кириллицы";
            // The number check is separate from the series check, so a bad series and a bad number
            // each produce their own message.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
                yield return "Для данного типа документа номер должен состоять из 7 цифр";
        }

        public override string NumberTemplate
        {
            get { return @"\d{7}"; }
        }

        /// <summary>
        /// Validate never reads this template, and \w{2} also accepts Latin letters, digits and
        /// underscores. Changing it does not change the series check.
        /// </summary>
        public override string SeriesTemplate
        {
            get { return @"\w{2}"; }
        }
    }
}
