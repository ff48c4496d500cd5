using RBD.Client.MVP;

namespace RBD.Client.Forms.MVP
{
    /// <summary>
    /// Window shown while a long start step runs (sign-in module, loading of the main window).
    /// </summary>
    public interface ILoadingForm : IView
    {
    }
}
