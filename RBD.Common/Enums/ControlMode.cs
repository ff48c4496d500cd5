namespace RBD.Common.Enums
{
    public enum ControlMode
    {
        Add = 1,
        CreateNewEntity = 2,
        Default = 3,
        Edit = 4,
        EditEntity = 5,
        EditRowWizard = 6,
        ForInsert = 7,
        Information = 8,
        Invisible = 9,
        New = 10,
        NewRowReadOnly = 11,
        Read = 12,
        Readonly = 13,
        View = 14,
        ViewMode = 15
    }
}
