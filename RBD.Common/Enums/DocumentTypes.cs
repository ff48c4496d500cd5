/*
 * Identity document kinds numbered 1 to 13, with no 0 member. None of them has a [Description], so
 * EnumExtensions.GetDescription and ToEnumList show the member names themselves.
 */
namespace RBD.Common.Enums
{
    public enum DocumentTypes
    {
        Bezhenec = 1,
        BiletPrizyva = 2,
        Passport = 3,
        PassportForenCitizen = 4,
        ServiceCard = 5,
        VidNaZhitelstvo = 6,
        VoennyyBilet = 7,
        VremennoeUbezhische = 8,
        VremennoeUdostoverenie = 9,
        ZagranpasportBolee14RF = 10,
        ZagranpasportMenee14RF = 11,
        ZagranpasportMenee16RF = 12,
        ZagranpasportRF = 13
    }
}
