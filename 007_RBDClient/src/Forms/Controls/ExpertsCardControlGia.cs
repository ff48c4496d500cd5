namespace RBD.Client.Forms.Controls
{
    /// <summary>
    /// Карточка экспертов в поставке ГИА-9 (GiaControl у ExpertsCardControl): все поведение
    /// наследуется.
    /// </summary>
    public class ExpertsCardControlGia : ExpertsCardControl
    {
    }
}
