// Stand-in for Castle ActiveRecord's configuration sources: settings in code
// (InPlaceConfigurationSource, 001 and 008) or in an XML file (XmlConfigurationSource, the
// net.xml/local.xml that 007 names). The settings are Castle.Core IConfiguration nodes, one child
// a setting, as the callers read and extend them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Castle.Core.Configuration;

namespace Castle.ActiveRecord.Framework.Config
{
    /// <summary>Settings held per root type, each setting a child node (name = key, value = value).</summary>
    public class InPlaceConfigurationSource : IConfigurationSource
    {
        private readonly Dictionary<Type, IConfiguration> type2Config = new Dictionary<Type, IConfiguration>();

        public Type SessionFactoryHolderImplementation { get; set; }

        public Type ThreadScopeInfoImplementation { get; set; }

        public IConfiguration GetConfiguration(Type type)
        {
            IConfiguration config;
            return type2Config.TryGetValue(type, out config) ? config : null;
        }

        /// <summary>Settings of the root type, given as key/value pairs.</summary>
        public void Add(Type type, IDictionary<string, string> properties)
        {
            var config = new MutableConfiguration("config");
            foreach (var pair in properties)
            {
                config.Children.Add(new MutableConfiguration(pair.Key, pair.Value));
            }
            Add(type, config);
        }

        public void Add(Type type, IConfiguration config)
        {
            type2Config[type] = config;
        }

        internal IEnumerable<Type> RootTypes
        {
            get { return type2Config.Keys; }
        }

        /// <summary>Root types that have settings, ActiveRecordBase among them when given.</summary>
        public static IEnumerable<Type> GetRootTypes(IConfigurationSource source)
        {
            var inPlace = source as InPlaceConfigurationSource;
            if (inPlace != null)
                return new List<Type>(inPlace.RootTypes);
            return new[] { typeof(ActiveRecordBase) };
        }
    }

    /// <summary>
    /// Reads the settings from an XML file:
    /// &lt;activerecord sessionfactoryholdertype="..." threadinfotype="..."&gt;
    ///   &lt;config [type="root type"]&gt; &lt;add key="dialect" value="..."/&gt; ... &lt;/config&gt;
    /// &lt;/activerecord&gt;
    /// A relative file name is looked for in the current folder, then beside the program.
    /// </summary>
    public class XmlConfigurationSource : InPlaceConfigurationSource
    {
        public XmlConfigurationSource(string xmlFileName)
        {
            string path = xmlFileName;
            if (!Path.IsPathRooted(path) && !File.Exists(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xmlFileName);

            var document = new XmlDocument();
            document.Load(path);
            Populate(document.DocumentElement);
        }

        private void Populate(XmlElement root)
        {
            if (root == null || root.Name != "activerecord")
                throw new ActiveRecordException("The configuration file must have <activerecord> as its root element");

            SessionFactoryHolderImplementation = LoadType(root.GetAttribute("sessionfactoryholdertype"));
            ThreadScopeInfoImplementation = LoadType(root.GetAttribute("threadinfotype"));

            foreach (XmlNode node in root.ChildNodes)
            {
                var element = node as XmlElement;
                if (element == null || element.Name != "config")
                    continue;

                Type rootType = LoadType(element.GetAttribute("type")) ?? typeof(ActiveRecordBase);
                var config = new MutableConfiguration("config");
                foreach (XmlNode child in element.ChildNodes)
                {
                    var add = child as XmlElement;
                    if (add == null || add.Name != "add")
                        continue;
                    config.Children.Add(new MutableConfiguration(add.GetAttribute("key"), add.GetAttribute("value")));
                }
                Add(rootType, config);
            }
        }

        private static Type LoadType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;
            Type type = Type.GetType(typeName, false);
            if (type == null)
                throw new ActiveRecordException("Could not load the type " + typeName + " named in the configuration");
            return type;
        }
    }
}
