namespace RBD.Client.Forms.Controls.Planning.FilterControls.MVP
{
    /// <summary>
    /// Выпадающий выбор экзамена (волна, предмет, дата в одном всплывающем окне).
    /// </summary>
    public interface IFilterPopupExam
    {
    }
}
