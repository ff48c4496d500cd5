/*
 * General-purpose validator. The series is optional and is checked only when present, while the
 * number is required and must match NumberTemplate in full.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RBD.Client.Domain.Extensions.Document
{
    public class CommonDocumentValidator : DocumentValidatorBase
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

            // The literal text "Номер" is treated the same as an empty number.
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
            get { return @"(\w|-){1,12}"; }
        }

        public override string SeriesTemplate
        {
            get { return @"(\w|-){0,9}"; }
        }
    }
}
