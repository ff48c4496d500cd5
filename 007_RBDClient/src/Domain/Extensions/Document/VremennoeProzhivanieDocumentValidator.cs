/*
 * Checks a series of two digits and a number of six digits, building anchored regular expressions
 * from the two templates so that each field must match them in full.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class VremennoeProzhivanieDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            // The null or empty case is tested first, so the regex only sees real text; for
            // example "12" passes, while "123" or "1a" give the series message.
            if (string.IsNullOrEmpty(documentSeries))
                yield return "Серия документа не заполнена";
            else if (!new Regex(string.Format("^{0}$", SeriesTemplate)).IsMatch(documentSeries))
                yield return "Для данного типа документа серия должна состоять из 2 цифр";
            // This check runs even when the series failed, so one call can yield two messages.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
                yield return "Для данного типа документа номер должен состоять из 6 цифр";
        }

        public override string NumberTemplate
        {
            get { return @"\d{6}"; }
        }

        public override string SeriesTemplate
        {
            get { return @"\d{2}"; }
        }
    }
}
