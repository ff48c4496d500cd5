namespace RBD.Client.Services.Import.Executors.Base
{
    /// <summary>
    /// Executors take no parameters and work on state captured at construction.
    /// </summary>
    public interface IStepExecutor   //Все классы, выполняющие действия на вкладке "Импорт"
    {
        void Execute();
    }
}
