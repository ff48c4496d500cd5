/*
 * Describes the four report templates that the GVE generators run. ReportName selects the template
 * the reporting service loads, and ReportCode prefixes the exported Excel file names. Landscape is
 * false by default and makes the Excel path switch sheet orientation after export.
 */
namespace RBD.Client.Forms.Reporting.StationsReport
{
	public abstract class ReportTemplate
	{
		public abstract string ReportName { get; }
		public abstract string ReportCode { get; }

		public virtual bool Landscape
		{
			get { return false; }
		}
	}

	public class ReportTemplate52 : ReportTemplate
	{
		public override string ReportName
		{
			get { return "ST02-ppe52"; }
		}

		public override string ReportCode
		{
			get { return "ppe05-02"; }
		}

		/// <summary>
		/// Only this template and the results protocol override Landscape to true.
		/// </summary>
		public override bool Landscape
		{
			get { return true; }
		}
	}

	public class ReportTemplate61 : ReportTemplate
	{
		public override string ReportName
		{
			get { return "ST02-ppe61"; }
		}

		public override string ReportCode
		{
			get { return "ppe06-01"; }
		}
	}

	public class ReportTemplate72 : ReportTemplate
	{
		public override string ReportName
		{
			get { return "ST02-ppe72"; }
		}

		public override string ReportCode
		{
			get { return "ppe07-02"; }
		}
	}

	public class ProtokolRezultatovGveReportTemplate : ReportTemplate
	{
		public override string ReportName
		{
			get { return "ST02-Protokol_rezultatov_GVE"; }
		}

		public override string ReportCode
		{
			get { return "Protokol_rezultatov_GVE"; }
		}

		public override bool Landscape
		{
			get { return true; }
		}
	}
}
