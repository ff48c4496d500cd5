/*
 * Abstract base for exporters: it keeps the export view and data provider given at construction
 * for subclasses, and each subclass does its work in Execute.
 */
using System.Collections.Generic;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Interfaces;

namespace RBD.Client.Services.Export.ExportItems
{
    public abstract class ExporterFactory
    {
        private IExporterData _view;
        protected IExporterData View
        {
            get { return _view; }
            set { _view = value; }
        }

        private ExporterAbstractDataProvider _provider;
        protected ExporterAbstractDataProvider Provider
        {
            get { return _provider; }
            set { _provider = value; }
        }

        protected ExporterFactory(IExporterData view, ExporterAbstractDataProvider provider)
        {
            View = view;
            Provider = provider;
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached, so subclasses get
        /// whatever instance the container supplies at call time.
        /// </summary>
        protected static IProgressBarService ProgressBar { get { return WinsdorContainer.GetContainer.Resolve<IProgressBarService>(); } }

        public abstract void Execute(ExportDataEntity dataEntity, KeyValuePair<System.Guid, KeyCode> key, int delta, Queue<int> queueProgress, int[] examsIds);
    }
}
