namespace RBD.Client.Forms.Dialogs
{
    /// <summary>
    /// Бланки участника: бланк ответов №1 и бланк ответов №2 (вся раскладка — в
    /// BlanksComplectDialogBase).
    /// </summary>
    public class BlanksComplectDialog : BlanksComplectDialogBase
    {
    }
}
