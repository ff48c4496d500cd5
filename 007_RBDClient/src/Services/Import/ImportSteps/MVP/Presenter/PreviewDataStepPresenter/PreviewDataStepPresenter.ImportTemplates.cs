/*
 * Handles the import-template part of the preview step. View events (select, save, save as, edit,
 * delete) change CurrentImportTemplate and then call BindImportTemplates. That method rebinds the
 * template list, stores the selected id in the wizard settings and hides the save-changes button.
 * Guid.Empty throughout stands for "no template, default parameters", so selecting, deleting or
 * failing to find a template all fall back to that entry.
 */
using System;
using RBD.Client.Services.Import.ImportSteps.MVP.Interface;
using RBD.Client.Services.Import.ImportSteps.Base;
using RBD.Client.Domain;
using RBD.Client.Services.Import.Common.Entities;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.Common.MVP;
using RBD.Client.Services.Import.Templates;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common.Entities.ControlEntities;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Controls;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.ImportSteps.MVP.Presenter.PreviewDataStepPresenter
{
    public partial class PreviewDataStepPresenter : StepPresenterBase<IPreviewDataStep>
    {
        ///<summary>
        ///Заполнить список шаблонов импорта
        ///</summary>
        ///<param name="selectedId">Id выбранного шаблона</param>
        private void BindImportTemplates(Guid selectedId)
        {
            // A pseudo-entry with Guid.Empty is appended to the stored templates, so the list
            // always offers the default-parameters choice even when no templates exist.
            var templates = RbdImportTemplates.FindNameEntityAll();
            templates.Add(new NameEntity<Guid>
            {
                ID = Guid.Empty,
                Name = "Шаблон импорта не выбран (параметры по умолчанию)"
            });

            // Defaults are applied only for the empty selection; a real template's values are not
            // touched here.
            if (selectedId == Guid.Empty)
                FillImportTemplateDefaults();

            // The selection is written to settings on every rebind, so the last chosen template,
            // including the default entry, is what gets persisted.
            SaveSelectedImportTemplateToSettings(selectedId);

            View.BindTemplates(templates, selectedId);
            // The save-changes button is hidden after each rebind.
            View.ShowHideSaveChangesTemplateButton(false);
        }

        /// <summary>
        /// Сохранить изменения в шаблоне
        /// </summary>
        private void View_OnSaveTemplateChanges()
        {
            CurrentImportTemplate.Save();
            BindImportTemplates(CurrentImportTemplate.Id);
        }

        /// <summary>
        /// При смене шаблона импорта
        /// </summary>
        /// <param name="id">Id шаблона</param>
        private void View_OnSelectedTemplateChanged(Guid id)
        {
            //проверим если шаблон импорта изменен, предложим его сохранить
            if (CurrentImportTemplate.IsChanged)
            {
                // On Yes, an existing template is saved directly, while a new template without a
                // name goes through the editor dialog so a name can be entered first.
                var result = XtraMessageBox.Show("Шаблон импорта изменен! Сохранить изменения?", "Предупреждение!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (!CurrentImportTemplate.IsNew)
                        CurrentImportTemplate.Save();
                    else if (CurrentImportTemplate.IsNew && string.IsNullOrEmpty(CurrentImportTemplate.Name))
                        ProcessImportTemplateEditorDialog(CurrentImportTemplate, false);
                    BindImportTemplates(id);
                }
            }

            //меняется шаблон на выделенный
            var template = RbdImportTemplates.GetById(id) ?? new ImportTemplate();
            // PopulateTemplate fills the existing CurrentImportTemplate object from the chosen
            // one. An id not found in the store, such as Guid.Empty, yields a fresh
            // ImportTemplate, which counts as new and so receives defaults.
            CurrentImportTemplate.PopulateTemplate(template);
            if (CurrentImportTemplate.IsNew)
                FillImportTemplateDefaults();

            // Data sources are refilled after every template switch.
            FillDataSources();
            SaveSelectedImportTemplateToSettings(id);
            View.ShowHideSaveChangesTemplateButton(false);
        }

        /// <summary>
        /// Обработать форму шаблона импорта
        /// </summary>
        /// <param name="template">Шаблон</param>
        /// <param name="saveAsNew">Тип(Сохранить как или обычная)</param>
        private bool ProcessImportTemplateEditorDialog(ImportTemplate template, bool saveAsNew)
        {
            // The return value tells callers whether to rebind. On OK the dialog's template
            // replaces CurrentImportTemplate and is saved; on cancel nothing changes.
            var dialog = new ImportTemplateEditorDialog(template, saveAsNew);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                CurrentImportTemplate = dialog.ImportTemplate;
                CurrentImportTemplate.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Сохранить как новый шаблон импорта
        /// </summary>
        private void View_OnSaveAsNewTemplate()
        {
            // The copy has its code and name cleared so the dialog, opened in save-as mode, asks
            // for new ones, while the current template stays unchanged unless the dialog is
            // confirmed.
            var template = CurrentImportTemplate.Clone() as ImportTemplate;
            if (template == null) return;
            template.Code = string.Empty;
            template.Name = string.Empty;
            if (ProcessImportTemplateEditorDialog(template, true))
                BindImportTemplates(CurrentImportTemplate.Id);
        }

        /// <summary>
        /// Редактировать шаблон импорта
        /// </summary>
        /// <param name="id">Id шаблона</param>
        private void View_OnEditImportTemplate(Guid id)
        {
            // The editor opens on CurrentImportTemplate itself.
            if (ProcessImportTemplateEditorDialog(CurrentImportTemplate, false))
                BindImportTemplates(CurrentImportTemplate.Id);
        }

        /// <summary>
        /// Удалить шаблон импорта
        /// </summary>
        /// <param name="id">Id шаблона</param>
        private void View_OnDeleteImportTemplate(Guid id)
        {
            var result = XtraMessageBox.Show("Вы действительно хотите удалить шаблон импорта?", "Предупреждение!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                RbdImportTemplates.Delete(id);
                // Resetting the id to Guid.Empty makes the rebind select the default entry, apply
                // defaults and store the empty id in settings.
                CurrentImportTemplate.Id = Guid.Empty;
                BindImportTemplates(CurrentImportTemplate.Id);
            }
        }

        /// <summary>
        /// Cохранить выбранный шаблон импорта в настройки
        /// </summary>
        /// <param name="id">Id выбранного шаблона</param>
        private static void SaveSelectedImportTemplateToSettings(Guid id)
        {
            // Settings are loaded, changed and saved on each call, so only ImportTemplateId is
            // altered.
            var settings = WizardSettings.LoadSettings();
            settings.ImportTemplateId = id;
            WizardSettings.SaveSettings(settings);
        }
    }
}
