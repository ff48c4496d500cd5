/*
 * Defines a code import dialog: OnImport asks the presenter to run the import, FileName supplies
 * the chosen file, and Close lets the presenter dismiss the view.
 */
namespace RBD.Client.Forms.Dialogs.Export.MVP
{
    using System;

    using RBD.Client.Forms.Controls.ControlCommon;
    using RBD.Client.MVP;

    [RBD.Common.Attributes.SkipFromCodeGeneration]
    public interface IImportCodesInterview : IView, IShowMessage
    {
        #region Events

        event EventHandler OnImport;

        #endregion Events

        #region Public Properties

        string FileName { get; }

        #endregion Public Properties

        #region Methods

        void Close();

        #endregion Methods
    }
}
