/*
 * Shared base for the document validators. Subclasses supply the Validate rules and regex
 * templates, and the base holds the common series error text. It also ties whether a series is
 * required to whether the series is fixed.
 */
using System.Collections.Generic;

namespace RBD.Client.Domain.Extensions.Document
{
    public abstract class DocumentValidatorBase : IDocumentValidator
    {
        protected const string DocumentSeriesErrorMessage = "Серия документа может содержать:\r\n- буквы кириллицы, арабские цифры и знак минус/тире “-”;\r\n- латинские буквы, арабские цифры и знак минус/тире “-”;\r\n- буквы кириллицы и латинские буквы, использующиеся для записи римских цифр: «I», «V», «X», «L», «C», «D», «M» и знак минус/тире “-”.";

        public abstract IEnumerable<string> Validate(string documentSeries, string documentNumber);

        public abstract string NumberTemplate { get; }

        public abstract string SeriesTemplate { get; }

        /// <summary>
        /// FixedSeries is null by default, so SeriesRequired is true unless a subclass overrides
        /// FixedSeries to return a value.
        /// </summary>
        public virtual bool SeriesRequired
        {
            get { return FixedSeries == null; }
        }

        public virtual string FixedSeries
        {
            get
            {
                return null;
            }
        }
    }
}
