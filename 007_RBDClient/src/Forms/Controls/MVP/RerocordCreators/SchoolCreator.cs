using RBD.Client.Domain;

namespace RBD.Client.Forms.Controls.MVP.RerocordCreators
{
	/// <summary>
	/// Класс создания/восстановления записи школы
	/// </summary>	
	public class SchoolCreator : BaseRecordCreator<RbdSchools, IYOCard>
	{
		/// <summary>
		/// Действия со списком найденых дубликатов
		/// </summary>
		protected override RbdSchools[] GetDeletedDublicate() {
			// Only the school code is used to match deleted schools.
			return RbdSchools.FindDeleted(View.SchoolCode );			
		}

		/// <summary>
		/// Восстановление школы
		/// </summary>
		protected override void RecordRestore(RbdSchools school) {
			// Schools need no extra steps, so the base restore is all that runs here.
			base.RecordRestore(school);
		}
	}
}
