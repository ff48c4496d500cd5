/*
 * Opus search modes and their labels: registered for any or for all chosen work types, not
 * registered for any or for all, by essay results, failed every work type, and by having a valid
 * pass. None has no label.
 */
#region

using System.ComponentModel;

#endregion

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    public enum ParticipantSearchOpusType
    {
        None,

        [Description("Зарегистрированных по любому из указанных видов работ")] RegistationAnyExams,

        [Description("Зарегистрированных по всем указанным видам работ")] RegistationAllSelectedExams,

        [Description("Не зарегистрированных по любому из видов работ")] NotRegistationAnyExams,

        [Description("Не зарегистрированных по всем указанным видам работ")] NotRegistationAllSelectedExams,

        [Description("По результатам сочинения (изложения)")] OpusResults,

        [Description("Получивших незачет по всем видам работ")] BadOpusResultsWithAvailableGia,

        [Description("По наличию параметра \"Есть действующий зачёт\"")] HasValidTest
    }
}
