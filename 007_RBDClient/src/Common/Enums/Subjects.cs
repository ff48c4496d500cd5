namespace RBD.Client.Common.Enums
{
    /// <summary>
    /// Коды предметов (dat_Subjects.SubjectCode), которые код называет по имени
    /// </summary>
    public enum Subjects
    {
        /// <summary> Информатика и ИКТ </summary>
        Inf = 5
    }
}
