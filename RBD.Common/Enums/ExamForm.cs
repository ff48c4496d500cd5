using System;

namespace RBD.Common.Enums
{
    [Flags]
    public enum ExamForm : long
    {
        None = 0,
        Voice = 1L << 0,
        ExecuteVerbal = 1L << 1,
        Oral = 1L << 2,
        Preparation = 1L << 3,
        Verbal = 1L << 4,
        Gve = 1L << 5,
        PreparationVerbal = 1L << 6,
        Written = 1L << 7,
        Executing = 1L << 8,
        GVE9 = 1L << 9,
        VerbalExecuteAuditory = 1L << 10,
        VerbalPreparationAuditory = 1L << 11,
        VoicePreparation = 1L << 12,
        Prep = 1L << 13,
        Prepare = 1L << 14,
        Sppe = 1L << 15,
        StandartVerbal = 1L << 16,
        Usual = 1L << 17,
        VerbalExam = 1L << 18,
        Computer = 1L << 19,
        Distance = 1L << 20,
        ExamLaboratory = 1L << 21,
        ExecuteWorks = 1L << 22,
        Fbs = 1L << 23,
        GVE_11_0_1_1 = 1L << 24,
        GveWorks = 1L << 25,
        InGve = 1L << 26,
        InPreparationForVerbalExam = 1L << 27,
        InVerbal = 1L << 28,
        Kege = 1L << 29,
        NoMatter = 1L << 30,
        OralPreparation = 1L << 31,
        Records = 1L << 32,
        VoiceSpeech = 1L << 33
    }
}
