/*
 * Two wave codes, 1 and 2; a value of 0 names neither.
 */
namespace RBD.Common.Enums
{
    public enum WaveCode
    {
        Length = 1,
        WaveDopWithSelfEducation = 2
    }
}
