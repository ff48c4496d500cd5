/*
 * Source of ExamInfoEntity sequences, with a second method that takes a withOutVoice flag.
 */
using System.Collections.Generic;

namespace RBD.Client.Forms.Controls.Planning
{
    public interface IExamInfoEntityDataProvider
    {
        IEnumerable<ExamInfoEntity> GetExams();

        IEnumerable<ExamInfoEntity> GetExamsRebind(bool withOutVoice);
    }
}
