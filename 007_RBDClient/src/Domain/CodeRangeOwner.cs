namespace RBD.Client.Domain
{
    public enum CodeRangeOwner
    {
        /// <summary>
        /// Zero value, so an unset owner reads as this member.
        /// </summary>
        Unkonwn = 0,
        Valnoren = 1,
        Msu = 2,
        Oo = 3,
        // Top-level range that no organisation owns (CodeRangesRepo.CreateRange).
        System = 4
    }
}
