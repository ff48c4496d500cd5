/*
 * Report view contract with one filter, the wave, picked from a list that the presenter sets.
 */
using RBD.Client.MVP;
using System.Collections.Generic;
using RBD.Client.Forms.Reporting.Planing.MVP;
using RBD.Client.Common.Entity;

namespace RBD.Client.Forms.Reporting.MVP
{
    public interface IExamPreparationReport : IReportView, IView
    {
        int? SelectedWave { get; set; }
        List<INameEntity<int>> WavesList { set; }
    }
}
