/*
 * Loads plugin types from RBD*.dll assemblies next to the application, fills each IPluginSetting
 * instance with connection and region codes resolved from the container, and wires it into the
 * main window. LoadPlugins must run first, because it stores the owner window and the top menu in
 * static fields. AttachToApplication, AttachMenuItem and the menu click handlers read those fields
 * later. Enabled plugins get a menu item under a group found by its Tag. Every enabled plugin also
 * receives ExecuteQuery as its delegate for running SQL through the ActiveRecord session factory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Castle.ActiveRecord;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Components;
using RBD.Common.Interfaces;
using RBD.Common.Plugin;

namespace RBD.Client.PlugIn
{
    class PluginsController
    {
        /// <summary>
        /// Each menu item's click handler reads this field when it fires, so it holds the owner
        /// from the most recent LoadPlugins call.
        /// </summary>
        private static IWin32Window owner;
        private static MenuStrip topMenu;

        /// <summary>
        /// Scans the application folder for RBD*.dll, creates every non-generic, non-abstract type with a
        /// parameterless constructor, and attaches the ones that implement IPluginSetting.
        /// </summary>
        public static void LoadPlugins(IWin32Window _owner, MenuStrip _topMenu)
        {
            owner = _owner;
            topMenu = _topMenu;
            var AppBaseFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            foreach (FileInfo file in AppBaseFolder.GetFiles("RBD*.dll"))
            {
                try
                {
                    // A failure while loading or inspecting one assembly is logged and loading
                    // goes on with the next file; a failure of one type is logged and the next
                    // type of the assembly is tried.
                    Assembly assembly = Assembly.LoadFile(file.FullName);
                    foreach (Type type in assembly.GetTypes())
                    {
                        // CreateInstance below can only build concrete, non-generic types with a
                        // parameterless constructor, so all other types are skipped before any
                        // instance is made.
                        if (type.GetConstructor(Type.EmptyTypes) == null || type.IsGenericType || type.IsAbstract)
                            continue;

                        try
                        {
                            // Types that do not implement IPluginSetting give null here and are
                            // passed over without logging.
                            IPluginSetting content = assembly.CreateInstance(type.FullName) as IPluginSetting;

                            if (content != null)
                            {
                                // Sends the plugin's own error reports to the application logger.
                                content.OnWriteLogError += content_WriteLogError;
                                // The PluginVersion values are set from the container services
                                // before attaching, so they are in place when the menu item and
                                // ExecuteQuery are wired.
                                content.PluginVersion.ConnectionType = ConfigService.ConnectionType;
                                content.PluginVersion.Valnoren = KeyCode.Region;
                                content.PluginVersion.MOUO = KeyCode.MOYOId;
                                content.PluginVersion.SCHOOL = KeyCode.OYId;
                                content.PluginVersion.Region = KeyCode.RegionCode;
                                AttachToApplication(content);
                            }
                        }
                        catch (Exception ex)
                        {
                            Components.Logger.GetLogger().Error(type.FullName, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Components.Logger.GetLogger().Error(file.FullName, ex);
                }
            }
        }

        private static void content_WriteLogError(string obj)
        {
            Components.Logger.GetLogger().Error(obj);
        }

        private static void AttachToApplication(IPluginSetting content)
        {
            // A disabled plugin gets neither a menu item nor the ExecuteQuery delegate.
            if (!content.Enable)
                return;

            if (content.Menu.MenuGroup != PluginMenu.none)
            {
                ToolStripMenuItem childItem = null;
                var groupItem = GetMenuItem(topMenu.Items, content.Menu.MenuGroup.ToString());

                // The submenu is searched only when the group exists, a submenu is requested and
                // the group has children. If it is not found, childItem stays null and the item
                // goes straight under the group.
                if (groupItem != null)
                    if (content.Menu.SubMenuGroup != PluginSubMenu.none)
                        if (groupItem.HasDropDownItems)
                            childItem = GetMenuItem(groupItem.DropDownItems, content.Menu.SubMenuGroup.ToString());

                AttachMenuItem(childItem ?? groupItem, content.Menu.MenuPosition, content.Menu.MenuText, content);
            }

            // This is assigned even when MenuGroup is none, so plugins without a menu entry can
            // still run queries.
            content.Instance.ExecuteQuery = ExecuteQuery;

        }

        /// <summary>
        /// Opens a session through the ActiveRecord session factory holder and binds every named
        /// parameter. It then either runs the statement for its side effect or maps the rows onto
        /// ReturnType.
        /// </summary>
        private static object ExecuteQuery(ExecuteQueryArg executeQueryArg)
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof (object));

            var sqlquery = session.CreateSQLQuery(executeQueryArg.Query);

            if (executeQueryArg.ParamQuery.Count > 0)
            {
                foreach (var pair in executeQueryArg.ParamQuery)
                {
                    // Array values are bound with SetParameterList, which expands them into a
                    // value list such as an IN clause needs; other values bind as single
                    // parameters.
                    if (pair.Value.GetType().IsArray)
                        sqlquery.SetParameterList(pair.Key, (Array) pair.Value);
                    else
                        sqlquery.SetParameter(pair.Key, pair.Value);
                }
            }

            // For a void ReturnType the query is executed, its result is discarded and null is
            // returned.
            if (executeQueryArg.ReturnType == typeof (void))
            {
                sqlquery.UniqueResult();
                return null;
            }

            // AliasToBean fills a new ReturnType object per row by matching column aliases to its
            // property names; the caller receives the untyped IList.
            var listResult = sqlquery.SetResultTransformer(global::NHibernate.Transform.Transformers.AliasToBean(executeQueryArg.ReturnType)).List();
            return listResult;
        }

        /// <summary>
        /// Inserts the item at menuPosition among the existing items. If menuPosition is not found,
        /// it is inserted at the count of existing items minus one, or first when there are none.
        /// </summary>
        private static void AttachMenuItem(ToolStripMenuItem items, int menuPosition, string menuText, IPluginSetting content)
        {
            // The counter starts at -1 and is compared before it is incremented, so position p
            // matches only when there are at least p + 2 items. Example: with 3 items and position
            // 1 it compares -1, then 0, then 1 and inserts at 1. Position 2 never matches, and the
            // loop ends with index 2.
            int index = -1;

            ToolStripMenuItem item = new ToolStripMenuItem(menuText);
            item.Click += (sender, e) => content.Instance.Show(owner);
            foreach (ToolStripMenuItem t in items.DropDownItems)
            {
                if (menuPosition == index)
                {
                    items.DropDownItems.Insert(index, item);
                    return;
                }
                index++;
            }

            items.DropDownItems.Insert(Math.Max(index, 0), item);
        }

        private static ToolStripMenuItem GetMenuItem(ToolStripItemCollection items, string menuGroup)
        {
            // Compares the group name with each item's Tag, so menu items must carry the enum name
            // as their Tag string; returns null when none match.
            return items.Cast<ToolStripMenuItem>().FirstOrDefault(item => menuGroup.Equals(item.Tag));
        }

        protected static IConfigService ConfigService
        {
            // Resolved from the container on every access rather than cached.
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }
        protected static IKeyCode KeyCode
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }
    }
}
