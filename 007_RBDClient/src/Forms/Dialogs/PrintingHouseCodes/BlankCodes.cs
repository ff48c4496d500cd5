namespace RBD.Client.Forms.Dialogs.PrintingHouseCodes
{
    using System.Xml.Serialization;

    /// <summary>
    ///     The blank codes file content.
    /// </summary>
    [XmlRoot("BlankCodes")]
    public class BlankCodes
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the codes.
        /// </summary>
        [XmlArray("Codes")]
        [XmlArrayItem("Code")]
        public string[] Codes { get; set; }

        #endregion
    }
}
