namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Common contract for the small search forms that report changes and reset their filters.
    /// </summary>
    public interface ISearchSmall
    {
        /// <summary>
        /// Признак, говорящий о том, что хотя бы один из условий поиска был изменен
        /// </summary>
        bool HasChange { get; }

        /// <summary>
        /// Очистить все фильтры формы
        /// </summary>
        void ClearForm();
    }
}
