/*
 * Passes five collections from an ExportDataObjectEntity to the report view through a write-only
 * property; a null value throws NullReferenceException.
 */
using System;
using System.Windows.Forms;
using RBD.Client.Common.Entity;
using RBD.Client.MVP;

namespace RBD.Client.Forms.Dialogs.MVP
{
	public class ImportInfoReportPresenter: Presenter<IImportInfoReport, Form>
	{
		public ImportInfoReportPresenter(Type form)
			: base(form)
		{
			
		}

		public ExportDataObjectEntity ImportDataObjectCollection
		{
			set
			{
				View.StationWorkers = value.StationWorkers;
				View.Participants = value.Participants;
				View.Stations = value.Stations;
				View.Auditoriums = value.Auditoriums;
				View.Schools = value.Schools;
			}
		}
	}
}
