namespace RBD.Client.Forms.Reporting.Planing
{
    /// <summary>
    /// обработчик Доп. события, срабатывающего в результате изменения значения ProgressPercent в фоновой задаче. 
    /// Параметры: методом AddParameter задаются параметры, которые затем можно получить 
    /// в потокозависимом обработчике обычного события ProgressChanged в классе UI
    /// </summary>
    /// <param name="sender">Объект, вызывающий события (обычно это объект задачи BackroundWorker)</param>
    /// <param name="e"> Необходимо передать экземпляр аргумента, окторый будет возвращен обработчиком события, чтобы скорректировать поведение задачи</param>
    public delegate void PassProgressResultHandler(object sender, ShowPassProgressArgs e);
}
