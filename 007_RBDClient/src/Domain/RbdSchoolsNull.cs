/*
 * An RbdSchools subtype tagged with Base.INull that adds only the parameterless base constructor.
 */
namespace RBD.Client.Domain {
	public class RbdSchoolsNull : RbdSchools, Base.INull
	{
		public RbdSchoolsNull() : base() {}
	}
}
