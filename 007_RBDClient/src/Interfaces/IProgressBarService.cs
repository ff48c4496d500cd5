/*
 * Publishes progress-bar updates (percent, colour and text) as events for UI controls, along with
 * start and end events and tooltip start/end calls. The generic Control parameter and the control
 * id on each change method correspond to the Type and controlId arguments that the
 * ProgressBarDelegate, ProgressBarColorDelegate and ProgressBarTextDelegate handlers receive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RBD.Client.Services;
using RBD.Client.Services.Export;

namespace RBD.Client.Interfaces
{
    /// <summary>
    /// ProgressBarService
    /// </summary>
    public interface IProgressBarService
    {
        event ProgressBarDelegate OnProgressBarChange;
        event ProgressBarColorDelegate OnProgressBarChangeColor;
        event ProgressBarTextDelegate OnProgressBarChangeText;

        event EventHandler OnProgressBarStart;
        event EventHandler OnProgressBarEnd;

        void ProgressBarChange<T>(string controlId, Int32 procent) where T : Control;
        /// <summary>
        /// This variant identifies the target by an IExportObjectId, which carries a Guid Id, an
        /// optional AreaId and an AreaIds list, instead of a string id.
        /// </summary>
        void ProgressBarChange<T>(IExportObjectId controlId, Int32 procent) where T : Control;
        /// <summary>
        /// This variant takes no control id, only the Control type and the percent.
        /// </summary>
        void ProgressBarChange<T>(Int32 procent) where T : Control;
        void ProgressBarChangeColor<T>(string controlId, Color color) where T : Control;
        void ProgressBarChangeText<T>(string controlId, String text) where T : Control;

        /// <summary>
        /// ProgressToolTipStart
        /// </summary>
        void ProgressToolTipStart();

        /// <summary>
        /// ProgressToolTipEnd
        /// </summary>
        void ProgressToolTipEnd();
    }
}
