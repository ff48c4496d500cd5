using System;

namespace RBD.Client.Forms.Controls.SearchControls
{
    /// <summary>
    /// Участник из файла поиска (фамилия, имя, отчество, серия и номер документа) или из базы
    /// (тогда известен и Id). Две записи равны, если совпадают все пять реквизитов (без учета
    /// пробелов по краям и регистра; пусто и null — одно и то же); Id в сравнении не участвует.
    /// </summary>
    public class ParticipantCsvItem : IEquatable<ParticipantCsvItem>
    {
        public Guid Id { get; set; }

        public string LName { get; set; }

        public string FName { get; set; }

        public string MName { get; set; }

        public string DocumentSeries { get; set; }

        public string DocumentNumber { get; set; }

        public bool Equals(ParticipantCsvItem other)
        {
            return other != null
                   && Same(LName, other.LName)
                   && Same(FName, other.FName)
                   && Same(MName, other.MName)
                   && Same(DocumentSeries, other.DocumentSeries)
                   && Same(DocumentNumber, other.DocumentNumber);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ParticipantCsvItem);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 17;
                foreach (var value in new[] { LName, FName, MName, DocumentSeries, DocumentNumber })
                {
                    hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(Normalize(value));
                }
                return hash;
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(Normalize(a), Normalize(b), StringComparison.OrdinalIgnoreCase);
        }

        private static string Normalize(string value)
        {
            return (value ?? string.Empty).Trim();
        }
    }
}
