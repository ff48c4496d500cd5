namespace RBD.Client.Forms.Reporting.FormatControl.MVP
{
    /// <summary>
    /// Flags for participant duplicate matching; each true flag adds a match rule.
    /// </summary>
    public interface IParticipantDublication
    {
        /// <summary>
        /// Проверка по ФИО и серии и номеру документа
        /// </summary>
        bool FIODoc { get; set; }

        /// <summary>
        /// Проверка по типу документа
        /// </summary>
        bool TypeDoc { get; set; }
        /// <summary>
        /// Matches on full name together with birth date.
        /// </summary>
        bool FIOBirthDay { get; set; }
        /// <summary>
        /// Ignores whitespace when comparing values.
        /// </summary>
        bool WithoutWhiteSpaces { get; set; }
        /// <summary>
        /// Merges characters before comparing, so spelling variants count as duplicates.
        /// </summary>
        bool CharMerge { get; set; }
    }
}
