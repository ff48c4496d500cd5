/*
 * Seat in an auditory bound to a school, a class and an exam. It adds those three values to
 * PlacesEntitySeating and widens equality and hashing to include them.
 */
using System;
namespace RBD.Client.Services.SeatingServices.Entity
{
	public class PlacesEntitySchoolSeating : PlacesEntitySeating, IEquatable<PlacesEntitySchoolSeating>
	{
		private Guid schoolId;
		private string className;
		private int examGlobalId;
		public PlacesEntitySchoolSeating()
		{
		}
		/// <summary>
		/// Copies the seven base properties from _base and takes the exam id from the argument;
		/// SchoolId stays Guid.Empty and ClassName stays null until set.
		/// </summary>
		public PlacesEntitySchoolSeating(PlacesEntitySeating _base, int ExamGlobalId)
		{
			this.StationId = _base.StationId;
			this.AuditoryId = _base.AuditoryId;
			this.PlaceId = _base.PlaceId;
			this.Row = _base.Row;
			this.Col = _base.Col;
			this.LimitPotencial = _base.LimitPotencial;
			this.OrganizerOrder = _base.OrganizerOrder;
			this.ExamGlobalId = ExamGlobalId;
		}
		public Guid SchoolId
		{
			get
			{
				return this.schoolId;
			}
			set
			{
				this.schoolId = value;
			}
		}
		public string ClassName
		{
			get
			{
				return this.className;
			}
			set
			{
				this.className = value;
			}
		}
		public int ExamGlobalId
		{
			get
			{
				return this.examGlobalId;
			}
			set
			{
				this.examGlobalId = value;
			}
		}
		public override bool Equals(object obj)
		{
			return !object.ReferenceEquals(null, obj) && (object.ReferenceEquals(this, obj) || this.Equals(obj as PlacesEntitySchoolSeating));
		}
		/// <summary>
		/// base.Equals(other) binds to the typed PlacesEntitySeating overload, which compares
		/// fields without checking the runtime type. ClassName is compared with object.Equals, so
		/// two nulls match.
		/// </summary>
		public bool Equals(PlacesEntitySchoolSeating other)
		{
			return !object.ReferenceEquals(null, other) && (object.ReferenceEquals(this, other) || (base.Equals(other) && other.SchoolId.Equals(this.SchoolId) && object.Equals(other.ClassName, this.ClassName) && other.ExamGlobalId == this.ExamGlobalId));
		}
		public override int GetHashCode()
		{
			// Continues the base hash with the same multiply-by-397-then-XOR step; a null
			// ClassName contributes 0.
			int num = base.GetHashCode();
			num = (num * 397 ^ this.SchoolId.GetHashCode());
			num = (num * 397 ^ ((this.ClassName == null) ? 0 : this.ClassName.GetHashCode()));
			return num * 397 ^ this.ExamGlobalId;
		}
	}
}
