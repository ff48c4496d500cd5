// Stand-in for PerpetuumSoft.Framework.Localization (report renderer's UI language), which can't be had here.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace PerpetuumSoft.Framework.Localization
{
    /// <summary>A localization file: kept as read; the stand-in's windows use fixed Russian captions.</summary>
    public class LocalizationFile
    {
        public XDocument Content { get; private set; }

        public void Read(XmlReader reader)
        {
            Content = XDocument.Load(reader);
        }
    }

    public class Language
    {
        private readonly List<LocalizationFile> _files = new List<LocalizationFile>();

        /// <summary>The language of the process; set by the client before any report is made.</summary>
        public static Language CurrentLanguage { get; set; }

        public IList<LocalizationFile> Files
        {
            get { return _files; }
        }

        public void AddLocalizationFile(LocalizationFile file)
        {
            _files.Add(file);
        }
    }
}
