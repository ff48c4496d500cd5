/*
 * Implements INavigatableControl with navigator registration and actions that do nothing, reports
 * every action as enabled, and stores RecordCount and Position as plain values.
 */
namespace RBD.Client.Common
{
    using DevExpress.XtraEditors;

    public class NavigatableProxy : INavigatableControl
    {
        public void AddNavigator(INavigatorOwner owner) {}
        public void RemoveNavigator(INavigatorOwner owner) {}

        public bool IsActionEnabled(NavigatorButtonType type)
        {
            return true;
        }

        public void DoAction(NavigatorButtonType type) {}

        public int RecordCount { get; set; }
        public int Position { get; set; }
    }
}
