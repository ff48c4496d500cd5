/*
 * Obsolete exporter built on the export base class; it only passes the view and data provider to
 * the base, and its Execute does nothing with the arguments it receives.
 */
using System;
using System.Collections.Generic;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Interfaces;
using RBD.Client.Services.Export;

namespace RBD.Client.Services.Export.ExportItems
{
    [Obsolete]
    public class ExporterExpert : ExporterFactory
    {
        public ExporterExpert(IExporterData view, ExporterAbstractDataProvider provider)
            : base(view, provider)
        {
            
        }
        public override void Execute(ExportDataEntity dataEntity, KeyValuePair<System.Guid, KeyCode> key, int delta, Queue<int> queueProgress, int[] examsIds)
        {
        }
    }
}
