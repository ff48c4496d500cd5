namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Реализует контроллер тулбара
    /// </summary>
    public interface IContentToolbarDispatcher
    {
        /// <summary>
        /// Wires the toolbar buttons to the dispatcher's handlers; call it once per view to avoid
        /// duplicate handlers.
        /// </summary>
        void SubscribeToEvents();
    }
}
