namespace RBD.Common.Plugin
{
    /// <summary>
    /// Где и под каким текстом модуль встраивается в главное меню.
    /// </summary>
    public class PluginMenuSetting
    {
        public PluginMenu MenuGroup { get; set; }

        public PluginSubMenu SubMenuGroup { get; set; }

        public int MenuPosition { get; set; }

        public string MenuText { get; set; }
    }
}
