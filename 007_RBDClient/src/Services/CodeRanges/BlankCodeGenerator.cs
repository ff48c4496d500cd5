/*
 * Turns a long variable number into a blank code string.
 */
namespace RBD.Client.Services.CodeRanges
{
    using RBD.Common.Attributes;

    [SkipFromCodeGeneration]
    public delegate string BlankCodeGenerator(long variableNumber);
}
