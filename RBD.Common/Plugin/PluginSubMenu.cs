namespace RBD.Common.Plugin
{
    /// <summary>
    /// Подменю группы главного меню для пункта модуля (по Tag пункта меню).
    /// </summary>
    public enum PluginSubMenu
    {
        none = 0,
        Import = 1
    }
}
