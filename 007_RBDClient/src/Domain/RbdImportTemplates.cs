using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Castle.ActiveRecord;
using RBD.Client.Common.Entity;
using RBD.Client.Services.Import.Templates;

namespace RBD.Client.Domain
{
    /// <summary>
    /// An import template as the preview step of the import wizard saves it: its code and name, and
    /// the filters it holds (the ImportTemplate, kept as XML: what the template marks XmlIgnore is
    /// state of the screen, not of the template).
    /// </summary>
    [ActiveRecord("rbd_ImportTemplates", Lazy = true)]
    public class RbdImportTemplates : ActiveRecordBase<RbdImportTemplates>
    {
        [PrimaryKey(PrimaryKeyType.Assigned, "ImportTemplateId")]
        public virtual Guid Id { get; set; }

        [Property]
        public virtual string ImportTemplateCode { get; set; }

        [Property(NotNull = true)]
        public virtual string ImportTemplateName { get; set; }

        [Property(NotNull = true)]
        public virtual DateTime UpdateDate { get; set; }

        [Property("Template", NotNull = true)]
        public virtual byte[] TemplateValue { get; set; }

        /// <summary>The saved templates by name, for the template list.</summary>
        public static List<INameEntity<Guid>> FindNameEntityAll()
        {
            return FindAll()
                .OrderBy(c => c.ImportTemplateName)
                .Select(c => new NameEntity<Guid> { ID = c.Id, Name = c.ImportTemplateName })
                .Cast<INameEntity<Guid>>()
                .ToList();
        }

        /// <summary>The saved template with this id; null when there is none (as for Guid.Empty).</summary>
        public static ImportTemplate GetById(Guid id)
        {
            if (id == Guid.Empty)
                return null;
            var record = TryFind(id);
            if (record == null)
                return null;
            var template = Deserialize(record.TemplateValue);
            template.Id = record.Id;
            template.Code = record.ImportTemplateCode;
            template.Name = record.ImportTemplateName;
            return template;
        }

        public static void Delete(Guid id)
        {
            var record = TryFind(id);
            if (record != null)
                record.DeleteAndFlush();
        }

        /// <summary>
        /// Stores the template: over the saved one with its id, as a new one when it has none.
        /// Returns the id it is stored under.
        /// </summary>
        public virtual Guid Save(ImportTemplate template)
        {
            var record = template.IsNew ? null : TryFind(template.Id);
            var isNew = record == null;
            if (isNew)
                record = new RbdImportTemplates { Id = template.IsNew ? Guid.NewGuid() : template.Id };
            record.ImportTemplateCode = template.Code;
            record.ImportTemplateName = template.Name;
            record.UpdateDate = DateTime.Now;
            record.TemplateValue = Serialize(template);
            if (isNew)
                record.CreateAndFlush();
            else
                record.UpdateAndFlush();
            return record.Id;
        }

        private static byte[] Serialize(ImportTemplate template)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(ImportTemplate)).Serialize(writer, template);
                return Encoding.UTF8.GetBytes(writer.ToString());
            }
        }

        private static ImportTemplate Deserialize(byte[] value)
        {
            using (var reader = new StringReader(Encoding.UTF8.GetString(value)))
            {
                return (ImportTemplate)new XmlSerializer(typeof(ImportTemplate)).Deserialize(reader);
            }
        }
    }
}
