using System.Windows.Forms;

namespace RBD.Client.Services
{
    /// <summary>
    /// Сервис оповещений
    /// </summary>
    public interface INotificationService
    {
        /// <summary>
        /// Вывести сообщение об успехе
        /// </summary>
        /// <param name="text">Сообщение</param>
        void Show( string text );
        /// <summary>
        /// Вывести сообщение
        /// </summary>
        /// <param name="text">Сообщение</param>
        /// <param name="toolTipIcon"></param>
        void Show( string text, ToolTipIcon toolTipIcon );
        /// <summary>
        /// Вывести сообщение
        /// </summary>
        /// <param name="text">Сообщение</param>
        /// <param name="caption"></param>
        /// <param name="toolTipIcon"></param>
        void Show( string text, string caption, ToolTipIcon toolTipIcon );
    }
}
