/*
 * Checks a document series and number for one document type and yields at most one message per
 * field. Both fields are mandatory here, and an empty sequence means both passed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class BezhenecDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            if (string.IsNullOrEmpty(documentSeries))
            {
                yield return "Серия документа не заполнена";
            }
            else if (!new Regex(string.Format("^{0}$", SeriesTemplate)).IsMatch(documentSeries))
            {
                yield return "Для данного типа документа серия должна состоять из 2-х букв или цифр";
            }

            if (string.IsNullOrEmpty(documentNumber))
            {
                yield return "Номер документа не заполнен";
            }
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
            {
                yield return "Для данного типа документа номер должен состоять из 6 цифр";
            }
        }

        public override string NumberTemplate
        {
            get { return @"\d{6}"; }
        }

        public override string SeriesTemplate
        {
            get { return @"(\w|\d){2}"; }
        }
    }
}
