namespace RBD.Client.Common.Enums
{
    /// <summary>
    /// Коды предметов (dat_Subjects.SubjectCode), которые код называет по имени
    /// </summary>
    public enum Subjects
    {
        /// <summary> Химия (RbdSettings.NeedLaboratories) </summary>
        Chemistry = 4,

        /// <summary> Информатика и ИКТ </summary>
        Inf = 5
    }
}
