// Stand-in part of Castle ActiveRecord: turns the NHibernate 2/3-era settings the program writes
// into NHibernate 5's.
using System.Collections.Generic;
using Castle.Core.Configuration;

namespace Castle.ActiveRecord.Framework.Internal
{
    public static class SettingsTranslator
    {
        /// <summary>
        /// Keys may carry the old "hibernate." prefix. The NHibernate.ByteCode.* proxy factories of
        /// NHibernate 2.1-3.1 give way to NHibernate 5's own proxy factory. Table and column names are not
        /// looked up in the database at start-up (NHibernate 2/3 did not do that either).
        /// </summary>
        public static IDictionary<string, string> Translate(IConfiguration settings)
        {
            var result = new Dictionary<string, string>();
            foreach (IConfiguration child in settings.Children)
            {
                string key = child.Name;
                string value = child.Value;
                if (key == null)
                    continue;
                if (key.StartsWith("hibernate."))
                    key = key.Substring("hibernate.".Length);
                if (key == NHibernate.Cfg.Environment.ProxyFactoryFactoryClass && value != null && value.StartsWith("NHibernate.ByteCode."))
                    value = typeof(NHibernate.Bytecode.StaticProxyFactoryFactory).AssemblyQualifiedName;
                result[key] = value;
            }
            if (!result.ContainsKey(NHibernate.Cfg.Environment.Hbm2ddlKeyWords))
                result[NHibernate.Cfg.Environment.Hbm2ddlKeyWords] = "none";
            return result;
        }
    }
}
