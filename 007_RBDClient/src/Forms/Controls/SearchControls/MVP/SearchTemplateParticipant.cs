/*
 * Stores participant search templates and applies them. ShowTemplate and EditTemplate open the
 * participant search form in a dialog and, on OK, keep its conditions in _template. Create and
 * Save then write those conditions together with the code, name, date and user, and every write or
 * delete tells the main window to rebuild its template list. GetItem loads a template's conditions
 * for a later EditTemplate, and GetTemplate records the caption that ApplayTemplate gives the
 * results window, so each pair must be called in that order.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using DevExpress.XtraEditors;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Controls.MVP.ParticipantExecutor;
using RBD.Client.Forms.MVP;
using RBD.Client.Interfaces;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Controls.SearchControls.MVP
{
    /// <summary>
    /// Шаблоны поиска участников (RbdSearchTemplatesParticipant): условия задаются и
    /// показываются в форме поиска участников (ParticipantsSearchControl); примененный шаблон
    /// открывает в главном окне список участников, найденных по его условиям, в пределах ключа
    /// (МСУ или ОО пользователя).
    /// </summary>
    public class SearchTemplateParticipant : SearchTemplateFactory
    {
        /// <summary>
        /// Условия, запомненные ShowTemplate/EditTemplate или прочитанные GetItem
        /// </summary>
        private SearchTemplate _template;

        /// <summary>
        /// Код и название шаблона, прочитанного GetTemplate (заголовок окна результатов)
        /// </summary>
        private string _caption = string.Empty;

        private static IKeyCode Key
        {
            // Resolved from the container on every access; nothing is cached.
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        private static IMessages Messages
        {
            get { return WinsdorContainer.GetContainer.Resolve<IMessages>(); }
        }

        public override SearchTemplate GetTemplate(Guid id)
        {
            var item = RbdSearchTemplatesParticipant.TryFind(id);
            if (item == null)
                return null;
            // Set only when the template exists, so a failed lookup leaves the previous caption in
            // place.
            _caption = string.Format("{0} - {1}", item.SearchTemplateCode, item.SearchTemplateName);
            return item.Template;
        }

        public override void ApplayTemplate(SearchTemplate template)
        {
            var key = Key;
            // The scope follows the user's key: a school user gets its MSU and its school, an MSU
            // user gets only the MSU, and any other user gets neither, leaving the region as the
            // only bound.
            Guid? moyo = key.IsMoyo || key.IsSchool ? key.MOYOId : (Guid?)null;
            Guid? oy = key.IsSchool ? key.OYId : (Guid?)null;
            var executor = new ParticipantsFilter(key.RegionCode, moyo, oy, FilterType.Search);
            using (var search = new ParticipantsSearchControl())
            {
                search.BindControl();
                // Binding puts some sections off their defaults (HasChange); only the template's conditions apply.
                search.ClearData();
                search.Template = template;
                // A template whose conditions fail Check opens no results window.
                if (!search.Check())
                    return;
                // Only the executor outlives the disposed control, and it carries the search into
                // the results window.
                search.Search(new TreeParams(executor, oy));
            }
            // The window opens under the first MDI container among the open forms; if there is
            // none, the parent is null.
            var parent = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.IsMdiContainer);
            new SearchTemplateFormPresenter(parent, "Шаблон поиска " + _caption, executor).Show();
        }

        public override DialogResult ShowTemplate(IWin32Window owner, string code, string name)
        {
            // Null starts the form from its binding defaults rather than from a cleared form.
            return EditConditions(owner, code, name, null);
        }

        public override DialogResult EditTemplate(IWin32Window owner, string code, string name)
        {
            // _template holds the conditions kept by the last GetItem or by the last dialog closed
            // with OK on this instance.
            return EditConditions(owner, code, name, _template);
        }

        public override void Create(string code, string name)
        {
            // If no dialog was closed with OK, _template is null and the new template gets empty
            // conditions.
            var item = new RbdSearchTemplatesParticipant
                {
                    Id = Guid.NewGuid(),
                    SearchTemplateType = SearchTemplateType.Participant,
                    Template = _template ?? new SearchTemplate()
                };
            Save(item, code, name, true);
        }

        public override void Delete(Guid id)
        {
            var item = RbdSearchTemplatesParticipant.TryFind(id);
            // A missing template is ignored, and no change message is sent.
            if (item == null)
                return;
            item.DeleteAndFlush();
            Messages.CallSearchTemplateChange(MainTreeType.Participant);
        }

        public override void GetItem(Guid id, out string code, out string name)
        {
            // Find is used rather than TryFind, so a missing id throws here instead of returning
            // null.
            var item = RbdSearchTemplatesParticipant.Find(id);
            code = item.SearchTemplateCode;
            name = item.SearchTemplateName;
            _template = item.Template;
        }

        public override void Save(Guid id, string code, string name)
        {
            var item = RbdSearchTemplatesParticipant.Find(id);
            item.Template = _template ?? new SearchTemplate();
            Save(item, code, name, false);
        }

        public override void UpdateCodeName(Guid id, string code, string name)
        {
            // Only the code, name, date and user change; the stored conditions stay as they are.
            Save(RbdSearchTemplatesParticipant.Find(id), code, name, false);
        }

        public override void CopyItem(Guid id)
        {
            var source = RbdSearchTemplatesParticipant.Find(id);
            var item = new RbdSearchTemplatesParticipant
                {
                    Id = Guid.NewGuid(),
                    SearchTemplateType = source.SearchTemplateType,
                    Template = source.Template
                };
            // The copy keeps the code, adds " (копия)" to the name, and gets a new id, date and
            // author.
            Save(item, source.SearchTemplateCode, source.SearchTemplateName + " (копия)", true);
        }

        public override SearchTemplatesEntity[] GetSource()
        {
            using (new SessionScope())
            {
                var items = RbdSearchTemplatesParticipant.FindAll();
                // The author (a lazy user) is read while the session is open; the grid shows the name later.
                foreach (var item in items.Where(x => x.UpdateUserId != null))
                    NHibernate.NHibernateUtil.Initialize(item.UpdateUserId);
                // Sorted by template type, then by code; the rows carry only the list fields, not
                // the conditions.
                return items
                    .OrderBy(x => x.SearchTemplateType).ThenBy(x => x.SearchTemplateCode)
                    .Select(x => new SearchTemplatesEntity
                        {
                            Id = x.Id,
                            SearchTemplateType = x.SearchTemplateType,
                            SearchTemplateCode = x.SearchTemplateCode,
                            SearchTemplateName = x.SearchTemplateName,
                            UpdateDate = x.UpdateDate,
                            UpdateUserId = x.UpdateUserId,
                            MainTreeType = x.MainTreeType
                        })
                    .ToArray();
            }
        }

        /// <summary>
        /// Код, название, дата и автор изменения; новый шаблон (его Id задан здесь) создается,
        /// прежний обновляется; список шаблонов главного окна строится заново.
        /// </summary>
        private static void Save(RbdSearchTemplatesParticipant item, string code, string name, bool isNew)
        {
            item.SearchTemplateCode = code;
            item.SearchTemplateName = name;
            item.UpdateDate = DateTime.Now;
            item.UpdateUserId = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;
            // CreateAndFlush and UpdateAndFlush write at once, so the row is saved before the
            // change message is sent.
            if (isNew)
                item.CreateAndFlush();
            else
                item.UpdateAndFlush();
            Messages.CallSearchTemplateChange(MainTreeType.Participant);
        }

        /// <summary>
        /// Форма поиска участников с условиями template (пустая, если null); OK — условия формы
        /// запоминаются.
        /// </summary>
        private DialogResult EditConditions(IWin32Window owner, string code, string name, SearchTemplate template)
        {
            using (var search = new ParticipantsSearchControl())
            using (var form = new Form())
            {
                form.Text = string.Format("Шаблон поиска {0} - {1}", code, name);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(1010, 640);
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;

                search.BindControl();
                // Only an existing template clears the form first, so the binding defaults never
                // mix into its conditions.
                if (template != null)
                {
                    search.ClearData();
                    search.Template = template;
                }
                search.Dock = DockStyle.Top;
                search.Height = search.SearchPanelsHeight;
                // The search control takes the height of its panels and follows their changes,
                // which leaves scrolling to the outer panel.
                search.SearchPanelsHeightChange += (s, e) => search.Height = search.SearchPanelsHeight;
                var panel = new XtraScrollableControl { Dock = DockStyle.Fill };
                panel.Controls.Add(search);

                var save = new SimpleButton { Text = "Сохранить", DialogResult = DialogResult.OK };
                var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                // Right-to-left flow puts Cancel at the right edge and Save to its left; Save's OK
                // result closes the dialog.
                buttons.Controls.AddRange(new Control[] { cancel, save });
                form.CancelButton = cancel;
                form.Controls.Add(panel);
                form.Controls.Add(buttons);

                var result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                // Cancel leaves _template unchanged.
                if (result == DialogResult.OK)
                    _template = search.Template;
                return result;
            }
        }
    }
}
