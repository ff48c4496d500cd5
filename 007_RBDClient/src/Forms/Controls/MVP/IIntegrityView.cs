/*
 * Integrity view raising OnStart; step results arrive through OnResultDisplay with current step,
 * total and error flag, and OnBegin and OnEnd have event-handler signatures.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP
{
    public interface IIntegrityView : IView
    {
        bool HasError { set; }
        event EventHandler OnStart;
        void OnResultDisplay(string result, int currentStep, int allSteps, bool hasError);
        void OnBegin(object sender, EventArgs e);
        void OnEnd(object sender, EventArgs e);
    }
}
