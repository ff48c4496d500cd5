using System;
using RBD.Common.Enums;
using TELBETEC.Common.Enums;

namespace RBD.Client.Common
{
    /// <summary>
    /// Класс, который содержит информацию о конвернтации 
    /// каких-либо данных
    /// </summary>
    public class ValueConverterControl : Attribute
    {
        /// <summary>
        /// Тип конвернтации
        /// </summary>
        private ValueConverterEnum _val;

        /// <summary>
        /// Тип конвернтации
        /// </summary>
        public ValueConverterEnum Val
        {
            get { return _val; }
            private set { _val = value; }
        }
        /// <summary>
        /// Простой конвертор из-одного типа значения в другой
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="val"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public object Converter<T>(T val, object value)
        {
            // The type argument only supplies the fallback: any conversion other than a true flag
            // under BoolToTriplet yields default(T), e.g. null for a reference type or zero for an
            // enum.
            switch (Val)
            {
                case ValueConverterEnum.BoolToTriplet:
                    // The unboxing cast requires value to be a boxed bool; null or any other type
                    // throws here.
                    if ((bool)value)
                        return ParticipantSearchTriplet.Yes;
                    else
                        return default(T);
                default:
                    return default(T);
            }
        }

        /// <summary>
        /// The conversion kind is fixed when the attribute is applied and cannot change afterwards.
        /// </summary>
        public ValueConverterControl(ValueConverterEnum val)
        {
            Val = val;
        }
    }
}
