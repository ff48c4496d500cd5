/*
 * Lists the ways to search participants by their results, each with a Russian Description caption.
 * NoMethod has an empty caption; the others cover searching by result count, by lack of a positive
 * result, and by several results in one subject.
 */
namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    using System.ComponentModel;

    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public enum ParticipantResultsSearchMethods
    {
        [Description("")]
        NoMethod,

        [Description("Искать участников по количеству результатов")]
        SearchByResultCounts,

        [Description("Искать участников, не имеющих положительного результата")]
        SearchWithoutGoodResult,

        [Description("Искать участников с множественным результатом по предмету")]
        SearchMoreThanOneSubjectResults
    }
}
