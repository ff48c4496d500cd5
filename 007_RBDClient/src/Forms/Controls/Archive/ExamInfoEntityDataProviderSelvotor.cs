/*
 * Lazily narrows the base class's filtered exams: it drops exams whose WaveCode is 0 and GIA9
 * exams whose WaveCode is 2, and passes all others through in base order.
 */
using System.Collections.Generic;
using RBD.Client.Domain;
using RBD.Common.Enums;
using RBD.Client.Forms.Controls.Planning;

namespace RBD.Client.Forms.Controls.Archive
{
    public class ExamInfoEntityDataProviderSelvotor : ExamInfoEntityDataProvider
    {
        protected override IEnumerable<DatExams> GetFilteredExams()
        {
            foreach (DatExams exams in base.GetFilteredExams())
            {
                if (exams.WaveCode == 0) continue;

                // For example, a GIA9 exam with WaveCode 2 is skipped, but a GIA9 exam with
                // WaveCode 1 is yielded.
                bool skip = ((exams.WaveCode == 2) && (exams.ExamType == ExamType.GIA9));
                if (skip) continue;

                yield return exams;
            }
        }
    }
}
