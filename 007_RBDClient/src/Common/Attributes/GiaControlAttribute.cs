/*
 * An attribute that keeps the Type passed to its constructor in the public Type field.
 */
namespace RBD.Client.Common.Attributes
{
    using System;

    public class GiaControlAttribute : Attribute
    {
        public Type Type;

        public GiaControlAttribute(Type type)
        {
            Type = type;
        }
    }
}
