/*
 * A named linking step that reports its ImportGroup and an item count alongside Link.
 */
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public interface ILinker
    {
        void Link();
        string Name { get; }

        ImportGroup Group { get; }

        int ItemsCount { get; }
    }
}
