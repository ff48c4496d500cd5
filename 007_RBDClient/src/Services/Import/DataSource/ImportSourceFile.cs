using System;
using System.IO;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource
{
    /// <summary>
    /// Where import records came from: a file read by an extractor, or a made-up source such as
    /// "из БД" or "Создано автоматически". A file that can't be imported is marked IsBroken.
    /// </summary>
    public class ImportSourceFile
    {
        public ImportSourceFile(Guid id, FileInfo file, SourceType sourceType)
            : this(id, file.Name, sourceType)
        {
            File = file;
        }

        public ImportSourceFile(Guid id, string name, SourceType sourceType = SourceType.ExcelFile)
        {
            Id = id;
            Name = name;
            SourceType = sourceType;
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public SourceType SourceType { get; private set; }

        /// <summary>The file read; null for a source that is no file.</summary>
        public FileInfo File { get; private set; }

        public bool IsBroken { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
