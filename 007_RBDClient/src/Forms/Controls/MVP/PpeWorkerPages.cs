namespace RBD.Client.Forms.Controls.MVP
{
    /// <summary>
    /// Вкладки карточек работников (вкладка помечается значением через Tag).
    /// </summary>
    public enum PpeWorkerPages : int
    {
        Main
    }
}
