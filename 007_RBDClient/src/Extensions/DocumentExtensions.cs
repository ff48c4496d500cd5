/*
 * Combines document series and number into a display string.
 */
namespace RBD.Client.Extensions
{
    public static class DocumentExtensions
    {
        public static string GetDocumentName(string docSeries, string docNumber)
        {
            // Joining with a hyphen and then trimming hyphens and spaces drops the separator when
            // a part is empty. For example, "" and "123" give "123".
            return string.Format(@"{0}-{1}", docSeries, docNumber).Trim('-', ' ');
        }


        public static string GetFullName(string docSeries, string docNumber)
        {
            return string.Format(@"{0} {1}", docSeries, docNumber).Trim();
        }
    }
}
