/*
 * Presents a list of search templates in a view and routes the view's create, edit, delete, copy,
 * preview and search events to a template object picked by the tree type. The public constructor
 * subscribes the handlers and then picks that object; later events all go through it. Each handler
 * that changes templates ends by calling SetSource, which reloads the whole list into the view so
 * the grid matches the stored templates.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RBD.Common.Enums;
using RBD.Common.EventArgs;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    class SearchTemplatePresenter : RBD.Client.MVP.Presenter<ISearchTemplate, Form>
    {
        private MainTreeType type;
        public MainTreeType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Set only by the public constructor, and only when the type is Participant; every event
        /// handler reads it.
        /// </summary>
        SearchTemplateFactory searchTemplate = null;

        /// <summary>
        /// Only subscribes the view's events; the template object is picked by the public
        /// constructor, which chains to this one.
        /// </summary>
        protected SearchTemplatePresenter(Type form) : base(form) 
        {
            View.Load += View_Load;

            View.OnCreate += View_OnCreate;
            View.OnEdit += View_OnEdit;
            View.OnDelete += View_OnDelete;
            View.OnSearch += View_OnSearch;
            View.OnCopy += View_OnCopy;
            View.OnPreview += View_OnPreview;
        }

        public SearchTemplatePresenter(Type form, MainTreeType type)
            : this(form)
        {
            Type = type;

            // Participant is the only type mapped to a template object here.
            switch (Type)
            {
                case MainTreeType.Participant:
                    searchTemplate = new SearchTemplateParticipant();
                    break;
            }
        }

        /// <summary>
        /// Columns are defined before SetSource so the rows bound next find matching FieldName
        /// values; the code column is the one marked for ascending sort.
        /// </summary>
        private void View_Load(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity> columns = new 
                System.Collections.Generic.List<RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity>();
            columns.Add(new RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity() { 
                Caption = "Тип", Width = 155, FieldName = "SearchTemplateTypeName", IsCentered = true });
            columns.Add(new RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity() { 
                Caption = "Код", Width = 60, FieldName = "SearchTemplateCode", IsCentered = true, SortAscending = true });
            columns.Add(new RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity() { 
                Caption = "Наименование", Width = 220, FieldName = "SearchTemplateName" });
            columns.Add(new RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity() { 
                Caption = "Дата редактирования", Width = 135, FieldName = "UpdateDate" });
            columns.Add(new RBD.Client.Services.Import.Common.Entities.ControlEntities.GridColumnEntity() { 
                Caption = "Изменил", Width = 205, FieldName = "UserChange" });

            View.PopulateColumns(columns);

            SetSource();
        }

        /// <summary>
        /// The Guid names the chosen template; a found template is applied and the form closes,
        /// while a null result leaves the form open and shows an error.
        /// </summary>
        void View_OnSearch(object sender, CustomEventArgs<Guid> e)
        {
            RBD.Client.Common.Entity.SearchTemplate tmp = searchTemplate.GetTemplate(e.Argument);
            if (tmp != null) { 
                searchTemplate.ApplayTemplate( tmp );
                CurrentView.Close();
            } else {
                XtraMessageBox.Show(CurrentView, "Шаблон не задан.", "Отсутствует шаблон", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creation has two steps: the pre-save dialog asks for a code and name, and cancelling it
        /// returns before the template editor opens. Create runs only when the editor also returns
        /// OK.
        /// </summary>
        private void View_OnCreate(object sender, System.EventArgs e)
        {
            string code = "";
            string name = "";

            SearchTemplatePreSaveDialog dialog = new SearchTemplatePreSaveDialog();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            DialogResult result = dialog.ShowDialog(CurrentView);
            if (result == DialogResult.OK) { 
                code = dialog.Code;
                name = dialog.TemplateName;
            } else {
                return;
            }

            result = searchTemplate.ShowTemplate(CurrentView, code, name);
            if (result == DialogResult.OK) { 
                searchTemplate.Create( code, name );
                SetSource();
            }
        }

        /// <summary>
        /// Deletes by id and refreshes at once; this handler asks for no confirmation.
        /// </summary>
        private void View_OnDelete(object sender, CustomEventArgs<Guid> e)
        {
            searchTemplate.Delete(e.Argument);
            SetSource();
        }

        /// <summary>
        /// The pre-save dialog opens in edit mode, filled with the stored code and name. OK opens
        /// the template editor and saves both the content and the new code and name only if the
        /// editor also returns OK. Yes updates only the code and name without opening the editor.
        /// Any other result changes nothing.
        /// </summary>
        private void View_OnEdit(object sender, CustomEventArgs<Guid> e)
        {
            string code;
            string name;

            SearchTemplatePreSaveDialog dialog = new SearchTemplatePreSaveDialog();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            dialog.IsEdit = true;

            searchTemplate.GetItem(e.Argument, out code, out name);

            dialog.Code = code;
            dialog.TemplateName = name;

            switch (dialog.ShowDialog(CurrentView))
            {
                case DialogResult.OK:
                    code = dialog.Code;
                    name = dialog.TemplateName;
                    DialogResult result = searchTemplate.EditTemplate(CurrentView, code, name);
                    if (result == DialogResult.OK)
                    {
                        searchTemplate.Save(e.Argument, code, name);
                        SetSource();
                    }
                    break;
                case DialogResult.Yes:
                    code = dialog.Code;
                    name = dialog.TemplateName;
                    searchTemplate.UpdateCodeName( e.Argument, code, name);
                    SetSource();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the same editor used for editing, but ignores its result and never calls Save, so
        /// the presenter stores nothing here.
        /// </summary>
        void View_OnPreview(object sender, CustomEventArgs<Guid> e)
        {
            string code;
            string name;

            searchTemplate.GetItem(e.Argument, out code, out name);

            searchTemplate.EditTemplate(CurrentView, code, name);

        }

        /// <summary>
        /// Copies the template and reloads the list so the new copy appears.
        /// </summary>
        void View_OnCopy(object sender, CustomEventArgs<Guid> e)
        {
            searchTemplate.CopyItem(e.Argument);
            SetSource();
        }
        
        /// <summary>
        /// Fetches the full current array and hands it to the view, replacing what it showed
        /// before.
        /// </summary>
        private void SetSource()
        {
            RBD.Client.Common.Entity.SearchTemplatesEntity[] source = searchTemplate.GetSource();
            
            View.SetSource(source);
        }

    }
}
