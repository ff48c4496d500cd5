namespace RBD.Client.Domain
{
    public enum CodeRangeType
    {
        /// <summary>
        /// Zero is the only type, so an unset value reads as a participant range.
        /// </summary>
        Participant = 0
    }
}
