/*
 * Calls every method of a given interface on an object by reflection.
 */
using System;
using System.Reflection;

namespace RBD.Client.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// Each method is invoked with no arguments; GetInterfaceMap throws if the object's type
        /// does not implement interfaceType.
        /// </summary>
        public static void ExecuteAllMethodsInInterface(this object obj, Type interfaceType)
        {
            InterfaceMapping map = obj.GetType().GetInterfaceMap(interfaceType);
            foreach (var method in map.InterfaceMethods)
                method.Invoke(obj, null);
        }
    }
}
