/*
 * Yields repair queries for exam data, chosen by installation type: VALNOREN installations get the
 * by-category fix, plus two more when consolidation is enabled; others get the local-database
 * variants.
 */
using System;
using System.Collections.Generic;
using RBD.Client.Reporting.IntegrityControl;

namespace RBD.Client.Services.ValidateChecker
{
    public class EgeQueryRepairScripts : QueryRepairScripts
    {
        /// <summary>
        /// As an iterator, this reads the flags while the caller enumerates, not when the method is
        /// called.
        /// </summary>
        protected override IEnumerable<string> AddScripts()
        {
            if (Key.IsValnoren)
            {
                yield return DataValidatorScripts.CorrectHasValidTestByCategory;
                if (ConfigService.IsConsolidationEnabled)
                {
                    yield return DataValidatorScripts.CorrectHasValidTest;
                    yield return IntegrityScripts.ParticipantIncorrectdGiaAllowed_FIX;
                }
            }
            // Non-VALNOREN installations use the local-database variants of the same three repairs.
            if (!Key.IsValnoren)
            {
                // The by-category script holds several statements joined by '^', and each is
                // yielded as a separate query.
                string[] queries = DataValidatorScripts.CorrectHasValidTestByCategory_fb.Split('^');
                foreach (string q in queries)
                {
                    yield return q;
                }
                yield return DataValidatorScripts.CorrectHasValidTest_fb;
                yield return IntegrityScripts.ParticipantIncorrectdGiaAllowed_FIX_fb;
            }
        }
    }
}
