/*
 * Passes progress requests from export code to whoever subscribed to its events. The calls carry
 * the control type from the generic argument and a control id, so subscribers can find the target
 * control. Nothing is raised when an event has no subscribers. Percentages outside 0 to 100 are
 * dropped without notice.
 */
namespace RBD.Client.Services
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using RBD.Client.Services.Export;
    using RBD.Common.EventArgs;
    using RBD.Client.Interfaces;

    public class ProgressBarService : IProgressBarService
    {
        public void ProgressBarChange<T>(string controlId, int procent) where T : Control
        {
            // A value such as 101 or -1 raises nothing, so subscribers only ever see 0 to 100.
            if (this.OnProgressBarChange != null && procent >= 0 && procent <= 100)
            {
                this.OnProgressBarChange(typeof(T), controlId, new CustomEventArgs<int>(procent));
            }
        }

        public void ProgressBarChange<T>(int procent) where T : Control
        {
            if (this.OnProgressBarChange != null && procent >= 0 && procent <= 100)
            {
                // An empty control id targets the control by type alone.
                this.OnProgressBarChange(typeof(T), string.Empty, new CustomEventArgs<int>(procent));
            }
        }

        public void ProgressBarChange<T>(IExportObjectId controlId, int procent) where T : Control
        {
            // Uses the id object's control name and then the same range check as the string
            // overload.
            this.ProgressBarChange<T>(controlId.GetControlName(), procent);
        }

        public void ProgressBarChangeColor<T>(string controlId, Color color) where T : Control
        {
            if (this.OnProgressBarChangeColor != null)
            {
                this.OnProgressBarChangeColor(typeof(T), controlId, new CustomEventArgs<Color>(color));
            }
        }

        public void ProgressBarChangeText<T>(string controlId, string text) where T : Control
        {
            if (this.OnProgressBarChangeText != null)
            {
                this.OnProgressBarChangeText(typeof(T), controlId, new CustomEventArgs<string>(text));
            }
        }

        public void ProgressToolTipStart()
        {
            if (this.OnProgressBarStart != null)
            {
                // Start and end are raised with this service as sender and null arguments, so
                // handlers must not read the event args.
                this.OnProgressBarStart(this, null);
            }
        }

        public void ProgressToolTipEnd()
        {
            if (this.OnProgressBarEnd != null)
            {
                this.OnProgressBarEnd(this, null);
            }
        }

        #region Events

        public event ProgressBarDelegate OnProgressBarChange;

        public event ProgressBarColorDelegate OnProgressBarChangeColor;

        public event ProgressBarTextDelegate OnProgressBarChangeText;

        public event EventHandler OnProgressBarStart;

        public event EventHandler OnProgressBarEnd;

        #endregion
    }
}
