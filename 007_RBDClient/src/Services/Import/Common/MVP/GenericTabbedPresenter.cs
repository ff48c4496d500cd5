/*
 * Opens GenericTabbedDialog modally for an import data source. ShowDialog stores the source,
 * applies the parameters and shows the form on the parent's UI thread. The form's Load event then
 * triggers BuildInterface, so the tabs are built from the source stored just before.
 */
using System;
using System.Windows.Forms;

using RBD.Client.MVP;
using RBD.Client.Services.Import.DataSource;
using RBD.Client.Services.Import.Common.Entities.UIEntities;


namespace RBD.Client.Services.Import.Common.MVP
{
    public class GenericTabbedPresenter : Presenter<IGenericTabbedView, Form>
    {
        public GenericTabbedPresenter(Type form)
            : base(form)
        {
            View.Load += View_Load;
        }

        ImportDataSource _source;

        UserControl _parent { get; set; }

        public DialogResult ShowDialog(UserControl parent,
            ImportDataSource source, GenericViewParams parms)
        {
            _source = source;
            _parent = parent;
            View.Params = parms;

            // The dialog is shown through Invoke when the caller is off the parent's UI thread.
            // The result is read after the modal call returns.
            Action del = () => CurrentView.ShowDialog(_parent);
            if (_parent.InvokeRequired)
                _parent.Invoke(del);
            else
                del();

            return CurrentView.DialogResult;
        }

        void View_Load(object sender, EventArgs e)
        {
            View.BuildInterface(_source);
        }
    }
}
