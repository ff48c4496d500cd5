namespace RBD.Client.Domain
{
    /// <summary>
    /// Категории участников (rbdc_ParticipantCategories.CategoryID): 1 — выпускник текущего года,
    /// как его выбирают запросы отчётов (ParticipantCategoryFK = 1) и карточка участника.
    /// </summary>
    public enum ParticipantCategory
    {
        Graduate = 1
    }
}
