using System;

namespace RBD.Common.Attributes
{
    /// <summary>
    /// Помечает вид дистрибутива (DistribType) ГИА-9.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class Gia9Attribute : Attribute
    {
    }
}
