// Stand-in for PerpetuumSoft.Reporting.Components (report renderer), which can't be had here:
// report manager, report slot, data sources and parameters, as the client calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Components
{
    /// <summary>Holds the data sources (by name) and the report slots that draw on them.</summary>
    public class ReportManager : Component
    {
        public ReportManager()
        {
            DataSources = new ObjectPointerCollection();
            Reports = new ReportSlotCollection(this);
        }

        public ObjectPointerCollection DataSources { get; private set; }

        public ReportSlotCollection Reports { get; private set; }

        public Form OwnerForm { get; set; }
    }

    public class ReportSlotCollection : Collection<ReportSlot>
    {
        private readonly ReportManager _manager;

        internal ReportSlotCollection(ReportManager manager)
        {
            _manager = manager;
        }

        protected override void InsertItem(int index, ReportSlot item)
        {
            item.Manager = _manager;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A named object handed to the report.</summary>
    public class ObjectPointer
    {
        public ObjectPointer(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    /// <summary>Data sources in the order they were added; looked up by name or position (a missing one gives null).</summary>
    public class ObjectPointerCollection : IEnumerable<ObjectPointer>
    {
        private readonly List<ObjectPointer> _items = new List<ObjectPointer>();

        public int Count
        {
            get { return _items.Count; }
        }

        public object this[string name]
        {
            get
            {
                ObjectPointer pointer = Find(name);
                return pointer == null ? null : pointer.Value;
            }
            set
            {
                ObjectPointer pointer = Find(name);
                if (pointer == null) _items.Add(new ObjectPointer(name, value));
                else pointer.Value = value;
            }
        }

        public object this[int index]
        {
            get { return index >= 0 && index < _items.Count ? _items[index].Value : null; }
        }

        public void Add(string name, object value)
        {
            if (Find(name) != null)
                throw new ArgumentException("Источник данных уже добавлен: " + name, "name");
            _items.Add(new ObjectPointer(name, value));
        }

        public void Clear()
        {
            _items.Clear();
        }

        private ObjectPointer Find(string name)
        {
            return _items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<ObjectPointer> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Parameter
    {
        public Parameter()
        {
        }

        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>Parameters by name; a missing name gives null.</summary>
    public class ParameterCollection : IEnumerable<Parameter>
    {
        private readonly List<Parameter> _items = new List<Parameter>();

        public int Count
        {
            get { return _items.Count; }
        }

        public Parameter this[string name]
        {
            get { return _items.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(string name, object value)
        {
            if (this[name] != null)
                throw new ArgumentException("Параметр уже добавлен: " + name, "name");
            _items.Add(new Parameter(name, value));
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<Parameter> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GetReportParameterEventArgs : EventArgs
    {
        public GetReportParameterEventArgs(ParameterCollection parameters)
        {
            Parameters = parameters;
        }

        /// <summary>The parameters the template declares; the handler sets their values.</summary>
        public ParameterCollection Parameters { get; private set; }
    }

    public delegate void GetReportParameterEventHandler(object sender, GetReportParameterEventArgs e);

    public abstract class ReportSlot
    {
        public string ReportName { get; set; }

        public ReportManager Manager { get; internal set; }

        public abstract Document RenderDocument();
    }

    /// <summary>
    /// A report whose template is given as text. The stand-in reads from the template (XML) only the
    /// root's Title (or Name) attribute and the parameters it declares: elements &lt;Parameter Name="…"
    /// Value="…"/&gt; anywhere in it. Rendering asks for the parameters' values through
    /// GetReportParameter and lists them with every data source of the manager.
    /// </summary>
    public class InlineReportSlot : ReportSlot
    {
        public string DocumentStream { get; set; }

        public event GetReportParameterEventHandler GetReportParameter;

        /// <summary>
        /// Unlike the real renderer, which lays the template out into pages and binds the data
        /// sources into it, this stub takes nothing from the template except the root's names and
        /// the declared parameters. Any layout, formatting or expressions in DocumentStream have no
        /// effect on the result.
        /// </summary>
        public override Document RenderDocument()
        {
            var parameters = new ParameterCollection();
            string title = null;
            string name = null;
            XDocument template = ParseTemplate(DocumentStream);
            if (template != null && template.Root != null)
            {
                name = (string)template.Root.Attribute("Name");
                title = (string)template.Root.Attribute("Title") ?? name;
                foreach (XElement declared in template.Descendants().Where(e => e.Name.LocalName == "Parameter"))
                {
                    var parameterName = (string)declared.Attribute("Name");
                    if (!string.IsNullOrEmpty(parameterName) && parameters[parameterName] == null)
                        parameters.Add(parameterName, (string)declared.Attribute("Value"));
                }
            }
            GetReportParameterEventHandler handler = GetReportParameter;
            if (handler != null)
                handler(this, new GetReportParameterEventArgs(parameters));

            var document = new Document
            {
                Name = string.IsNullOrEmpty(name) ? ReportName : name,
                Title = string.IsNullOrEmpty(title) ? ReportName : title
            };
            foreach (Parameter parameter in parameters)
                document.Parameters.Add(new KeyValuePair<string, string>(parameter.Name, DataFlattener.Format(parameter.Value)));
            if (Manager != null)
            {
                foreach (ObjectPointer source in Manager.DataSources)
                    DataFlattener.AddTables(document.Tables, source.Name, source.Value, 0);
            }
            return document;
        }

        private static XDocument ParseTemplate(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            try
            {
                return XDocument.Parse(text);
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }
    }
}
