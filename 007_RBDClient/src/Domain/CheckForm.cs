namespace RBD.Client.Domain
{
    /// <summary>
    /// Форма проверки работ эксперта: письменная (Regular) или устная (Voice).
    /// </summary>
    public enum CheckForm
    {
        Regular = 0,
        Voice = 1
    }
}
