namespace RBD.Common.Enums
{
    public enum ParticipantSearchTriplet
    {
        None = 0,
        All = 1,
        Any = 2,
        Filled = 3,
        No = 4,
        NotFilled = 5,
        Wait = 6,
        Yes = 7
    }
}
