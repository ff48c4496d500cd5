/*
 * Names the two selectable methods, Serial and Random, for producing work codes.
 */
namespace RBD.Client.Domain.CodeRanges
{
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public enum WorkCodeMethod
    {
        Serial,
        Random
    }
}
