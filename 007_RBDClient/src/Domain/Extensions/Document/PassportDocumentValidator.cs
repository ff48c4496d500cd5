/*
 * Checks a passport series of four digits and a number of six digits, yielding one message per
 * failing field. Validate builds its regular expressions from the two template properties, so
 * changing a template changes validation too.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class PassportDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            // Series and number are checked independently, so both messages can come out at once;
            // the empty check runs first so the regex never receives null.
            if (string.IsNullOrEmpty(documentSeries))
                yield return "Серия документа не заполнена";
            else if (!new Regex(string.Format("^{0}$", SeriesTemplate)).IsMatch(documentSeries))
                yield return "Для данного типа документа серия должна состоять из 4-х цифр";
            // The template is wrapped in ^ and $ so the whole string must match: "1234567" fails,
            // while an unanchored \d{6} would find six digits inside it.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
                yield return "Для данного типа документа номер должен состоять из 6-ти цифр";
        }

        public override string NumberTemplate
        {
            get { return @"\d{6}"; }
        }

        public override string SeriesTemplate
        {
            get { return @"\d{4}"; }
        }
    }
}
