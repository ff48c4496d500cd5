namespace RBD.Client.Domain
{
    /// <summary>
    /// The exam-id form of OrlExamsExtensions' checks, as the callers write it (examGlobalId.IsWrittenAndVoiceOneDay()).
    /// </summary>
    public static class OrlExamsIdExtensions
    {
        public static bool IsWrittenAndVoiceOneDay(this int examGlobalId)
        {
            return OrlExamsExtensions.IsWrittenAndVoiceOneDay(examGlobalId);
        }
    }
}
