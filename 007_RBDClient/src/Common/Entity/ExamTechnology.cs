using System;
using System.ComponentModel;

namespace RBD.Client.Common.Entity {
    /// <summary>
    /// This is a flags set, and None is 0, so HasFlag(None) is true for every value. Test for it
    /// with equality instead.
    /// </summary>
    [Flags]
	public enum ExamTechnology {
        /// <summary>
        /// Не определена
        /// </summary>
		None = 0,

        /// <summary>
        /// Печать ЭМ
        /// </summary>
        [Description("Печать ЭМ")]
        PrintEvvetia = 1,

        /// <summary>
        /// Сканирование в ППЭ
        /// </summary>
        [Description("Сканирование в ППЭ")]
		ScanInPpe = 2,

        /// <summary>
        /// Бумажные ЭМ
        /// </summary>
        [Description("Бумажные ЭМ")]
		Standard = 4,
        
        /// <summary>
        /// Экзамен в устной форме
        /// </summary>
		[Description("Устная")]
		Voice = 8,
	}
}
