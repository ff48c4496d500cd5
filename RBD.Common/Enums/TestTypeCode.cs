using System.ComponentModel;

namespace RBD.Common.Enums
{
    public enum TestTypeCode
    {
        AGREEMENT_ON_QUESTION = 1,
        Appeal = 2,
        Opus = 3,
        [Description("ЕГЭ")]
        Ege = 4,
        [Description("ГВЭ")]
        Gve = 5,
        Audio = 6,
        Base = 7,
        CHMU = 8,
        CommissionMember = 9,
        Computer = 11,
        Defectology = 12,
        Deputy = 13,
        Distance = 14,
        EgeEssay = 16,
        FileTest = 17,
        Final = 18,
        FinalAdditional = 19,
        FinalMain = 20,
        Geia2 = 21,
        Gek = 22,
        Gia9 = 23,
        GIA_OGE = 25,
        GiaUniversal = 26,
        GiaVerbal = 27,
        Govermant = 28,
        Gve11 = 29,
        InClass = 30,
        IsolatedPE = 31,
        Language = 32,
        Lingvo = 33,
        ListenCom = 34,
        MachineAnswers = 35,
        Main = 36,
        MainPeriod = 37,
        Maternity = 38,
        Oge = 41,
        Oral = 43,
        Organizer = 44,
        Other = 45,
        Reading = 46,
        Repeat = 47,
        Reserve = 48,
        Special = 49,
        Specialisation = 50,
        State = 51,
        Std9 = 52,
        Subject = 53,
        Test3 = 54,
        Tryout = 55,
        Verbal = 56,
        VoiceWithMachine = 57,
        WHOmePart = 58,
        /// <summary> Квазиустная форма (код предмета — письменный + 50) </summary>
        VoiceQuasi = 59,
        // The planning exam filter leaves these two out by default; they are no Ege and Gve, which the planning
        // screens offer (the auditoriums' automatic appointment, the GEK members' subjects).
        ЕГЭ = 60,
        ГВЭ = 61
    }
}
