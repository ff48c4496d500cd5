/*
 * Holds one subject's certificate mark row, with a derived yes/no text flag.
 */
namespace RBD.Client.Common.Entity
{
    public class FbsCertificateMarksEntity
    {
        public string SubjectCodeName { get; set; }
        public string Mark { get; set; }
        public string Appeal { get; set; }
        public string Pass { get; set; }
        /// <summary>
        /// Gives "Да" only when Pass converts to the integer 5; any other value gives "Нет".
        /// </summary>
        public string GtMinEdge { get { return Pass.To<int>() == 5 ? "Да" : "Нет"; } }
    }
}
