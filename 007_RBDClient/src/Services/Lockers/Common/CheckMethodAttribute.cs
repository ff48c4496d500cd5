using System;

namespace RBD.Client.Services.Lockers.Common
{
    /// <summary>
    /// Методы с этим атрибутом участвуют в проверках
    /// </summary>
    public class CheckMethodAttribute : Attribute
    {
        /// <summary>
        /// Marker only: it carries no data, and its presence on a method is what includes that
        /// method in the checks.
        /// </summary>
        public CheckMethodAttribute() {}
    }
}
