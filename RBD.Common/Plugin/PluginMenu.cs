namespace RBD.Common.Plugin
{
    /// <summary>
    /// Группа главного меню для пункта модуля (по Tag пункта меню).
    /// </summary>
    public enum PluginMenu
    {
        none = 0,
        ImportGroup = 1
    }
}
