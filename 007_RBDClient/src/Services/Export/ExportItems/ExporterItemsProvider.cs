/*
 * The constructor picks one ExporterFactory subclass by MainTreeType, passing it the same view and
 * data provider, and Executor hands that instance to callers. Each of the three subclasses only
 * forwards its arguments to the base constructor and overrides Execute with an empty body. Calling
 * Execute on the chosen executor therefore exports nothing. Every type here is marked Obsolete, so
 * the compiler warns wherever it is used.
 */
using System;
using System.Collections.Generic;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;
using RBD.Common.Enums;

namespace RBD.Client.Services.Export.ExportItems
{
    [Obsolete]
    public class ExporterItemsProvider
    {
        private readonly ExporterFactory executor;

        public ExporterItemsProvider(MainTreeType objectType, IExporterData view, ExporterAbstractDataProvider provider)
        {
            // Only Participant, Ppe and PpeWorker are handled; any other value matches no case, so
            // executor stays null and Executor returns null.
            switch (objectType)
            {
                case MainTreeType.Participant:
                    executor = new ExporterParticipant(view, provider);
                    break;
                case MainTreeType.Ppe:
                    executor = new ExporterPPE(view, provider);
                    break;
                case MainTreeType.PpeWorker:
                    executor = new ExportetPPEWorkers(view, provider);
                    break;
            }
        }

        /// <summary>
        /// Assigned once in the constructor and readonly, so every call returns the same instance,
        /// or null.
        /// </summary>
        public ExporterFactory Executor
        {
            get { return executor; }
        }
    }

    [Obsolete]
    public class ExporterParticipant : ExporterFactory
    {
        public ExporterParticipant(IExporterData view, ExporterAbstractDataProvider provider) : base(view, provider)
        {
        }

        /// <summary>
        /// Empty override: all arguments are ignored, no data is written and nothing is added to
        /// queueProgress.
        /// </summary>
        public override void Execute(ExportDataEntity dataEntity, KeyValuePair<Guid, KeyCode> key, int delta, Queue<int> queueProgress, int[] examsIds)
        {
        }
    }

    [Obsolete]
    internal class ExporterPPE : ExporterFactory
    {
        public ExporterPPE(IExporterData view, ExporterAbstractDataProvider provider) : base(view, provider)
        {
        }

        /// <summary>
        /// Empty override, like ExporterParticipant.Execute: no export happens and progress is not
        /// reported.
        /// </summary>
        public override void Execute(ExportDataEntity dataEntity, KeyValuePair<Guid, KeyCode> key, int delta, Queue<int> queueProgress, int[] examsIds)
        {
        }
    }

    [Obsolete]
    internal class ExportetPPEWorkers : ExporterFactory
    {
        public ExportetPPEWorkers(IExporterData view, ExporterAbstractDataProvider provider) : base(view, provider)
        {
        }

        /// <summary>
        /// Empty override as well, so choosing PpeWorker has no effect when Execute runs.
        /// </summary>
        public override void Execute(ExportDataEntity dataEntity, KeyValuePair<Guid, KeyCode> key, int delta, Queue<int> queueProgress, int[] examsIds)
        {
        }
    }
}
