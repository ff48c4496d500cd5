namespace RBD.Client.Domain
{
    public enum CodeRangeType
    {
        /// <summary>
        /// Zero, which interview ranges share, so an unset value reads as a participant range.
        /// </summary>
        Participant = 0,
        // The kinds the callers name (blank codes of the final essay, GVE, interview; a range
        // handed down from the server).
        Opus = 1,
        Gve = 2,
        // Interview-code ranges are type 0: the export-of-interview-codes queries count CodeRangeType = 0.
        Interview = 0,
        Server = 4
    }
}
