/*
 * Serializable record for one search template as read from a patch's *.tmpl files, which
 * ApplyPatch deserializes into arrays of it and passes on for storage.
 */
using System;

namespace RBD.Client.Updater
{
    [Serializable]
    public class SearchTemplateContainer
    {
        public Guid Id { get; set; }
        public int SearchTemplateType { get; set; }
        public string SearchTemplateCode { get; set; }
        public string SearchTemplateName { get; set; }
        public byte[] TemplateValue { get; set; }
        public int MainTreeType { get; set; }
    }
}
