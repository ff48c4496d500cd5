using System;
using System.Collections.Generic;
using System.Reflection;
using NUnit.Framework;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Common.Controls;

namespace RBD.Tests.Services.Import
{
    /// <summary>
    /// The import-template chooser of the wizard's preview step: the presenter rebinds the list from
    /// inside its own "template changed" handler, so a rebind must not count as the user's choice.
    /// (The test project references no Windows Forms, so the inner editors are reached by reflection.)
    /// </summary>
    [TestFixture]
    public class ImportTemplateSelectorTests
    {
        private static object Inner(object control, string field)
        {
            return control.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
        }

        private static PropertyInfo Property(object control, string name)
        {
            return control.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                   ?? control.GetType().GetProperty(name);
        }

        [Test]
        public void Rebinding_IsNoChoice_ButAUserPickIsReported_AndOnlySavedTemplatesCanBeEditedOrDeleted()
        {
            // Mono's Windows Forms needs an X display to create a control.
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                Assert.Ignore("needs a display: run the tests under xvfb-run -a");
            var saved = Guid.NewGuid();
            var templates = new List<INameEntity<Guid>>
                {
                    new NameEntity<Guid>(saved, "Шаблон 1"),
                    new NameEntity<Guid>(Guid.Empty, "Шаблон импорта не выбран (параметры по умолчанию)")
                };
            var selector = new ImportTemplateSelectorControl();
            var picked = new List<Guid>();
            selector.OnSelectedTemplateChanged += picked.Add;
            var lookUp = Inner(selector, "lookUp_Templates");
            var edit = Inner(selector, "btn_Edit");
            Func<bool> editEnabled = () => (bool)Property(edit, "Enabled").GetValue(edit);
            Action<Guid> bind = id => typeof(ImportTemplateSelectorControl).GetMethod("BindTemplates").Invoke(selector, new object[] { templates, id });

            bind(Guid.Empty);
            Assert.AreEqual(Guid.Empty, selector.SelectedTemplateId);
            Assert.IsFalse(editEnabled(), "the default entry is no stored template");

            bind(saved);
            Assert.AreEqual(saved, selector.SelectedTemplateId);
            Assert.IsTrue(editEnabled());
            CollectionAssert.IsEmpty(picked, "binding is not a choice");

            Property(lookUp, "EditValue").SetValue(lookUp, Guid.Empty);
            CollectionAssert.AreEqual(new[] { Guid.Empty }, picked);
            Assert.IsFalse(editEnabled());
        }
    }
}
