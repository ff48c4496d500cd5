/*
 * Identifies a grid cell by the row object it belongs to plus a field name, and gives every grid
 * row its own dictionary of string hints keyed by string.
 */
using System;
using System.Collections.Generic;

namespace RBD.Client.Forms.Controllers.GridView
{
	public class GridCell : IEquatable<GridCell>
	{
		public GridCell(IGridRowBase row, string fieldName)
		{
			Row = row;
			FieldName = fieldName;
		}

		public IGridRowBase Row { get; private set; }
		public string FieldName { get; private set; }

		#region Equals

		public bool Equals(GridCell other)
		{
			// Rows are compared by reference, so two cells match only when they point at the same
			// row instance and have the same field name.
			return ReferenceEquals(Row, other.Row) && FieldName == other.FieldName;
		}

		public static bool operator ==(GridCell left, GridCell right)
		{
			// The static object.Equals returns true for two nulls and false when only one side is
			// null; otherwise it calls the overridden Equals below.
			return Equals(left, right);
		}

		public static bool operator !=(GridCell left, GridCell right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			// Exact type check, so an instance of a subclass never compares equal through this
			// overload.
			if (obj.GetType() != typeof (GridCell)) return false;
			return Equals((GridCell) obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// A null row or null field name contributes 0 to the hash.
				return ((Row != null ? Row.GetHashCode() : 0)*397) ^ (FieldName != null ? FieldName.GetHashCode() : 0);
			}
		}

		#endregion
	}

	public abstract class GridRowBase : IGridRowBase
	{
		/// <summary>
		/// Created once per row in the constructor, and the property hands out this same mutable
		/// instance.
		/// </summary>
		readonly Dictionary<string, string> _hints;
		protected GridRowBase()
		{
			_hints = new Dictionary<string, string>();
		}
		public Dictionary<string, string> Hints
		{
			get { return _hints; }
		}		
	}
}
