/*
 * Requires an empty series and a number of one to six digits. Both series properties return empty
 * strings.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class VremennoeUdostoverenieDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            // Here a filled series is the error, the reverse of the other validators; null and ""
            // both pass.
            if (!string.IsNullOrEmpty(documentSeries))
                yield return "Для данного типа документа серия не должна быть заполнена";
            // The number check runs independently of the series result, so a filled series plus a
            // bad number yields two messages.
            if (string.IsNullOrEmpty(documentNumber))
                yield return "Номер документа не заполнен";
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
                yield return "Для данного типа документа номер должен содержать до 6 арабских цифр";
        }

        public override string NumberTemplate
        {
            // The range quantifier allows short numbers: with anchors, "42" and "123456" pass and
            // "1234567" fails.
            get { return @"\d{1,6}"; }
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
