namespace RBD.Client.Domain
{
    /// <summary>
    /// Форма проверки работ эксперта: письменная (Regular, также Text) или устная (Voice,
    /// также Verbal).
    /// </summary>
    public enum CheckForm
    {
        Regular = 0,
        Text = Regular,
        Voice = 1,
        Verbal = Voice
    }
}
