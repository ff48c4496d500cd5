/*
 * Keeps per-form page sizes and a list of user names in one XML file. Every public method reloads
 * the file through LoadXmlFile, so no state is cached between calls. The setters write the whole
 * document back with Save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace RBD.Client.Services
{
    public class XmlConfig
    {
        private const int DefaulPageSize = 20;
        private readonly string _fileName;

        public XmlConfig(string fileName)
        {
            _fileName = fileName;
        }

        private XDocument LoadXmlFile()
        {
            XDocument doc;
            try
            {
                // A missing or malformed file is treated as empty rather than failing.
                doc = XDocument.Load(_fileName);
            }
            catch
            {
                doc = new XDocument();
            }
            // Guarantees a "root" element, so the callers can use doc.Root without a null check.
            if (doc.Root == null)
            {
                var element = new XElement("root");
                doc.Add(element);
            }
            return doc;
        }

        public void SetPagerValue(Type form, int pageSize)
        {
            var doc = LoadXmlFile();
            var element = doc.Root.Descendants("Pagers").FirstOrDefault();
            if (element == null)
            {
                element = new XElement("Pagers");
                doc.Root.Add(element);
            }
            // Any existing Pager for the form is removed and a new one is appended, so each form
            // keeps one entry and the new one moves to the end.
            var currentControl = element.Descendants("Pager").Where(x => x.Attribute("form") != null).FirstOrDefault(x => x.Attribute("form").Value == form.Name);
            if (currentControl != null)
                currentControl.Remove();
            currentControl = CreatePageSizeElement(form.Name, pageSize);
            element.Add(currentControl);
            doc.Save(_fileName);
        }

        public int GetPagerValue(Type form)
        {
            var doc = LoadXmlFile();
            // Matches on Type.Name only, so forms with the same name in different namespaces share
            // a page size.
            var res =
                doc.Root.Descendants("Pagers").Descendants("Pager").Where(x=>x.Attribute("form")!=null).Where(x => x.Attribute("form").Value == form.Name).Select(
                    x => x.Attribute("value")).Select(x=>x.Value).FirstOrDefault();
            // A missing or empty value returns DefaulPageSize (20). A non-numeric value makes
            // int.Parse throw.
            if (!string.IsNullOrEmpty(res))
                return int.Parse(res);
            return DefaulPageSize;
        }

        private XElement CreatePageSizeElement(string formName, int pageSize)
        {
            var element = new XElement("Pager");
            element.SetAttributeValue("form", formName);
            element.SetAttributeValue("value", pageSize);
            return element;
        }

        public string[] GetUserCollection()
        {
            var doc = LoadXmlFile();
            // Returns names sorted alphabetically, not in the order they were added.
            return doc.Root.Descendants("Users").Descendants("User").Where(x => x.Attribute("name") != null)
                .Select(x => x.Attribute("name")).Select(x => x.Value).OrderBy(x=>x).ToArray();
        }

        public void AddLastLoggedUser(string username)
        {
            var doc = LoadXmlFile();
            var root = doc.Root.Descendants("Users").FirstOrDefault();
            if (root == null)
            {
                root = new XElement("Users");
                doc.Root.Add(root);
                // The file is saved here even when the user is already present, because the new
                // Users element was just added.
                doc.Save(_fileName);
            }

            var currentControl =
                root.Descendants("User").Where(x => x.Attribute("name") != null).FirstOrDefault(
                    x => x.Attribute("name").Value == username);
            // Adding an existing name does nothing, so names stay unique.
            if (currentControl == null)
            {
                currentControl = new XElement("User");
                currentControl.SetAttributeValue("name", username);
                
                root.Add(currentControl);
                doc.Save(_fileName);
            }
        }
    }
}
