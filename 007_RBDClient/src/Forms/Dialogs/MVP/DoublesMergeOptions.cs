using System.ComponentModel;

namespace RBD.Client.Forms.Dialogs.MVP
{
    /// <summary>
    /// Как искать дубликаты участников (выбор в окне слияния дубликатов).
    /// </summary>
    public enum FindDoublesMethod
    {
        [Description("По ФИО и документу, дате рождения")]
        WithDMMDocs = 1
    }

    /// <summary>
    /// Как выбирать основную запись в группе дубликатов (выбор в окне слияния дубликатов).
    /// </summary>
    public enum AutoGeneralRule
    {
        [Description("Запись с паспортом")]
        PassDocs = 1
    }
}
