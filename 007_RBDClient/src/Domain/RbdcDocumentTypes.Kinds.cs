using System.Linq;

namespace RBD.Client.Domain
{
    public partial class RbdcDocumentTypes
    {
        /// <summary>
        /// A base kind of document, known by its code in the dictionary: DocumentTypeCode is null
        /// while the dictionary holds no such type (the card then reports the dictionaries as not
        /// set up).
        /// </summary>
        public class DocumentKind
        {
            private readonly int _code;

            public DocumentKind(int code)
            {
                _code = code;
            }

            public int? DocumentTypeCode
            {
                get { return FindAll().Where(x => x.DocumentTypeCode == _code).Select(x => (int?)x.DocumentTypeCode).FirstOrDefault(); }
            }
        }

        /// <summary>
        /// Passport of the Russian Federation: code 1, the type new experts and workers get.
        /// </summary>
        public static readonly DocumentKind Rf = new DocumentKind(1);

        // The other base kinds take the next codes of the dictionary, 2, 3 and 4.
        public static readonly DocumentKind Rb = new DocumentKind(2);

        public static readonly DocumentKind Fuu = new DocumentKind(3);

        public static readonly DocumentKind Ztr = new DocumentKind(4);
    }
}
