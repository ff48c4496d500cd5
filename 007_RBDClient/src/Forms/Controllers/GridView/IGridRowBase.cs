/*
 * Grid row contract exposing a string-to-string dictionary of hints.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace RBD.Client.Forms.Controllers.GridView
{
    public interface IGridRowBase
    {
        Dictionary<string, string> Hints { get; }
    }
}
