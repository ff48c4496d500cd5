/*
 * Its series rule works like the common validator's: optional, no spaces, and checked by
 * IsDocSeries. The number, however, is limited to Latin letters, digits and hyphens. An empty
 * sequence means both fields passed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class PassportInostrannogoDocumentValidator : DocumentValidatorBase
    {
        public override IEnumerable<string> Validate(string documentSeries, string documentNumber)
        {
            if (!string.IsNullOrEmpty(documentSeries))
            {
                if (documentSeries.Contains(" "))
                {
                    yield return "Серия документа не должна содержать пробелов";
                }
                else if (!documentSeries.IsDocSeries())
                {
                    yield return DocumentSeriesErrorMessage;
                }
            }

            if (string.IsNullOrEmpty(documentNumber) || documentNumber == "Номер")
            {
                yield return "Номер документа не заполнен";
            }
            else if (!new Regex(string.Format("^{0}$", NumberTemplate)).IsMatch(documentNumber))
            {
                yield return "Номер документа некорректен";
            }
        }

        public override string NumberTemplate
        {
            // This uses explicit ASCII ranges instead of \w, so Cyrillic letters and underscore
            // are rejected in the number. Length is 1 to 12 characters.
            get { return @"([a-z]|[A-Z]|\d|-){1,12}"; }
        }

        public override string SeriesTemplate
        {
            // Allows the basic Latin and Cyrillic letter ranges, digits and hyphen, up to 9
            // characters in total. Because the lower bound is zero, an empty series also matches.
            get { return @"([a-z]|[A-Z]|[а-я]|[А-Я]|\d|-){0,9}"; }
        }
    }
}
