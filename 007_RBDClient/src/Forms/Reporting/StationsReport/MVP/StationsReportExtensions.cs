using RBD.Client.Forms.Reporting.MVP;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Reporting.StationsReport.MVP {
    public static class StationsReportExtensions {
        /// <summary>
        /// Возвращает форму экзамена, к которой относится процедура печати ППЭ-18
        /// 0 - вступительное испытание проводимое самостоятельно ОО
        /// 1 - ЕГЭ
        /// 2 - ГВЭ
        /// </summary>
        /// <param name="view">представление</param>
        public static int GetExamForm(this IStationsReport view) {
            // A GVE test type wins over the GIA form, and the written form (ЕГЭ) is checked only when
            // the test type is not GVE. Anything else falls back to 0.
            var testType = view.CurrentTestType;
            if (testType == TestTypeCode.Gve && testType != null) {
                return 2;
            } else if (view.GiaForm == GiaForm.Written) {
                return 1;
            } else {
                return 0;
            }
        }
    }
}
