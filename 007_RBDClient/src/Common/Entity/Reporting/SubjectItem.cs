/*
 * A subject code paired with its subject name.
 */
namespace RBD.Client.Common.Entity.Reporting
{
    public class SubjectItem
    {
        public int SubjectCode { get; set; }

        public string SubjectName { get; set; }
    }
}
