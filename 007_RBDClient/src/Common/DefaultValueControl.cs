using System;
using System.ComponentModel;

namespace RBD.Client.Common
{
    /// <summary>
    /// Extends the standard default value attribute so a grid cell can show an alternative display
    /// name in place of the default value.
    /// </summary>
    public class DefaultValueControl : DefaultValueAttribute
    {
        /// <summary>
        /// Альтернвативное имя для значения, таксой же как и по умолчанию
        /// выводиться в ячейке в визуальном режиме 
        /// </summary>
        private string _alternativeName;
        /// <summary>
        /// Альтернвативное имя для значения, таксой же как и по умолчанию
        /// выводиться в ячейке в визуальном режиме 
        /// </summary>
        public string AlternativeName
        {
            get { return _alternativeName; }
            private set { _alternativeName = value; }
        }

        #region

        /// <summary>
        /// The value string is converted to the given type by the base attribute; a failed
        /// conversion leaves the base Value null instead of throwing.
        /// </summary>
        public DefaultValueControl(Type type, string value, string alternativeName)
            : base(type, value)
        {
            AlternativeName = alternativeName;
        }
        /// <summary>
        /// Overloads without an alternative name leave AlternativeName null, so callers must treat
        /// null as "show the value itself".
        /// </summary>
        public DefaultValueControl(Type type, string value) : base(type, value) {}

        public DefaultValueControl(Char value) : base(value) {}

        public DefaultValueControl(Byte value) : base(value) {}

        public DefaultValueControl(Int16 value) : base(value) {}

        public DefaultValueControl(Int32 value) : base(value) {}

        public DefaultValueControl(Int64 value) : base(value) {}

        public DefaultValueControl(Single value) : base(value) {}

        public DefaultValueControl(Double value) : base(value) {}

        /// <summary>
        /// Only the bool, object and type-plus-string forms accept an alternative name; the other
        /// primitive overloads cannot set one.
        /// </summary>
        public DefaultValueControl(Boolean value, string alternativeName)
            : base(value)
        {
            AlternativeName = alternativeName;
        }
        public DefaultValueControl(Boolean value) : base(value) {}

        public DefaultValueControl(string value) : base(value) {}

        public DefaultValueControl(Object value, string alternativeName)
            : base(value)
        {
            AlternativeName = alternativeName;
        }
        public DefaultValueControl(Object value) : base(value) {}

        #endregion
    }
}
