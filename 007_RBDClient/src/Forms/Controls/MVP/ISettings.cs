/*
 * Defines a settings view with one Boolean option and a save event.
 */
using System;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Controls.MVP{
    public interface ISettings:IView
    {
        bool AcceptPlanning { get; set; }
        event EventHandler OnSave;
        
    }
}
