/*
 * Requires a fixed two-letter series and a seven-digit number, yielding one message per failing
 * field. FixedSeries returns that same series value, and SeriesTemplate stays a general
 * two-character pattern.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class VremennoeUbezhisheDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {

            // The series is uppercased and compared to a literal rather than to a regex, so a
            // lowercase entry of the same two letters is accepted.
            if (string.IsNullOrEmpty(documentSeries))
                yield return "Серия документа не заполнена";
            else if (documentSeries.ToUpper() != "ВУ")
                yield return "Серия документа должна быть 'ВУ'";
            // The number is matched against NumberTemplate with anchors, so "1234567" passes and
            // "123456" or "12345678" fail.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
                yield return "Для данного типа документа номер должен состоять из 7 цифр";

        }

        public override string NumberTemplate
        {
            get { return @"\d{7}"; }
        }

        public override string SeriesTemplate
        {
            // Validate does not use this template. It matches any two word characters, while the
            // literal comparison above is what enforces the series.
            get { return @"\w{2}"; }
        }

        public override string FixedSeries
        {
            get
            {
                return "ВУ";
            }
        }
    }
}
