/*
 * Write-only nullable flags One to Five, ReqOne and ReqTwo, so null is a settable third state;
 * Clear also provided.
 */
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controls
{
    public interface IOpusResultsView
    {
        bool? One { set; }
        bool? Two { set; }
        bool? Three { set; }
        bool? Four { set; }
        bool? Five { set; }
        bool? ReqOne { set; }
        bool? ReqTwo { set; }
        void Clear();
    }
}
