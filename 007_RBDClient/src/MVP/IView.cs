/*
 * An Enabled flag plus Load and Disposed events, which a WinForms Form or UserControl already has.
 */
using System;

namespace RBD.Client.MVP
{
    public interface IView
    {
        bool Enabled { get; set; }

        event EventHandler Load;
        event EventHandler Disposed;
    }
}
