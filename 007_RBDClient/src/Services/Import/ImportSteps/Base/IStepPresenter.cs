/*
 * Contract for one wizard step. It exposes its view control and an ImportDataSource, takes a list
 * of step executors, runs through Execute, and signals the end through OnComplete.
 */
using System;
using System.Collections.Generic;

using RBD.Client.Services.Import.Executors.Base;
using RBD.Client.Services.Import.DataSource;


namespace RBD.Client.Services.Import.ImportSteps.Base
{
    public interface IStepPresenter
    {
        void Fill(bool restore);
        /// <summary>
        /// Executors is write-only, so HasExecutor is the only way a caller can ask whether any
        /// executors were supplied.
        /// </summary>
        List<IStepExecutor> Executors { set; }
        StepControlBase ControlView { get; }
        ImportDataSource DataSource { get; }
        int StepNumber { get; set; }
        string StepName { get; set; }
        bool HasExecutor { get; }
        bool IsValid { get; }
        void Execute();
        event Action OnComplete;
        bool CancellationEventRaised { get; set; }
        bool IsSkipped { get; set; }   //пропущенный шаг - тот, который недоступен для выполнения
    }
}
