namespace RBD.Common.Enums
{
    public enum PlaceType
    {
        Computer = 1,
        Education = 2,
        Listener = 3,
        Ordinary = 4,
        Standard = 5,
        Verbal = 6,
        Voice = 7,
        Written = 8
    }
}
