/*
 * Numbers the groups that import items belong to. The values have gaps (3, 5, 6, 12, 13, 21, 22,
 * 30 and 34 are unused). The last two members have Cyrillic identifiers, so code must spell them
 * exactly as written.
 */
namespace RBD.Common.Enums
{
    public enum ImportGroup
    {
        Address = 1,
        Commons = 2,
        Correction = 4,
        Domain = 7,
        Downloader = 8,
        Exam = 9,
        First = 10,
        Fourth = 11,
        ImportableOO = 14,
        NoneLink = 15,
        Obsolete = 16,
        Participants = 17,
        ParticipantsExams3 = 18,
        ParticipantsExamsOnStation = 19,
        Places = 20,
        RBD = 23,
        SaleDomain = 24,
        SborServices = 25,
        Service = 26,
        Solid = 27,
        Station = 28,
        StationsWorkStructure = 29,
        SubsidiaryComponent = 31,
        Technologies = 32,
        ThirdSureToo = 33,
        TransferGroup = 35,
        Unknown = 36,
        Сбор_сведений_об_участниках_и_экспертах = 37,
        Установочные_данные = 38
    }
}
