/*
 * Two version kinds, numbered from one so zero matches neither.
 */
namespace RBD.Client.Updater
{
    internal enum VersionType
    {
        Ege = 1,
        Gia = 2
    }
}
