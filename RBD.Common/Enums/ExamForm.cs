/*
 * Flag set of exam forms in which None is 0 and each other member is a distinct power of two from
 * 1 to 4096, so forms combine bitwise.
 */
using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum ExamForm
    {
        None = 0,
        Voice = 1,
        Preparation = 2,
        Gve = 4,
        Written = 8,
        GVE9 = 16,
        Computer = 32,
        Sppe = 64,
        StandartVerbal = 128,
        Distance = 256,
        Fbs = 512,
        GVE_11_0_1_1 = 1024,
        NoMatter = 2048,
        Records = 4096
    }
}
