/*
 * Twelve members with implicit int values 0 to 11 in declared order; inserting or reordering one
 * changes every later value.
 */
namespace RBD.Client.Forms.Controls.MVP
{
    public enum ParticipantCardPages : int
    {
        General,
        Params,
        Opus,
        Exams,
        ProfileSubj,
        ReducedSubj,
        ExamOnStation,
        Duplicates,
        Appeal,
        Blanks,
        Results,
        Certificates
    }
}
