using RBD.Client.Domain.Dictionaries;
using Castle.ActiveRecord;
using RBD.Common.Attributes;

namespace RBD.Client.Domain {
    /// <summary>
    /// The FieldValue string ties the member to a stored setting key, so renaming the member does
    /// not change the key.
    /// </summary>
    public enum RegionSettingType {
        /// <summary>
        /// Влияет на Отчет - 23. Протокол печати КИМ в аудитории.
        /// </summary>
        [FieldValue("chemical_lab_control")]
        ChemicalLabControl
    }
}
