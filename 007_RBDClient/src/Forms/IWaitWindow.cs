/*
 * Fluent wait window: SetText, AddSynh and AddAsynh return the window for chaining, then Execute
 * runs it.
 */
using System;

namespace RBD.Client.Forms
{
    public interface IWaitWindow
    {
        void Execute();
        IWaitWindow SetText( string text );
        IWaitWindow AddSynh( EventHandler eventHandler );
        IWaitWindow AddAsynh( EventHandler eventHandler );
    }
}
