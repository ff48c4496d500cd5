/*
 * For each type 0 range with no parent, returns its inclusive size as TotalNumberCount and the
 * summed sizes of its direct children as UsedNumberCount. For example, root 1..1000 with children
 * 1..100 and 101..250 gives 1000 and 250.
 */
#region

using RBD.Client.Domain.QueryObject;

#endregion

namespace RBD.Client.Forms.Dialogs.Export.Queries
{
	public class ExportBlankRangeVolumesQuery : ReportBaseQuery<ExportBlankRangeVolumes>
	{
		protected override string Query
		{
			get
			{
				return @"SELECT cr.EndCode - cr.StartCode + 1 AS TotalNumberCount,
	                        COALESCE((SELECT SUM(ch.EndCode - ch.StartCode + 1)
	                        FROM rbd_CodeRanges ch
	                        WHERE ch.ParentCodeRangeID = cr.CodeRangeID), 0) AS UsedNumberCount
                        FROM rbd_CodeRanges  cr
                        WHERE CodeRangeType = 0
	                        AND cr.ParentCodeRangeID IS NULL";
			}
		}
	}

	/// <summary>
	/// Target row of the volumes query; both values are long to match the summed SQL columns.
	/// </summary>
	public class ExportBlankRangeVolumes
	{
		public long TotalNumberCount
		{
			get; set;
		}

		public long UsedNumberCount
		{
			get; set;
		}
	}
}
