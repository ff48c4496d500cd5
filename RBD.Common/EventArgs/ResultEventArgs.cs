namespace RBD.Common.EventArgs
{
    /// <summary>
    /// Аргументы события, через которые обработчик возвращает результат.
    /// </summary>
    public class ResultEventArgs : System.EventArgs
    {
        public ResultEventArgs()
        {
        }

        public ResultEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; set; }
    }
}
