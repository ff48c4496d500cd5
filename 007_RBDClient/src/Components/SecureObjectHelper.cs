/*
 * Collects the SecureAccessAttribute of each class in the executing assembly once, when the helper
 * is constructed, and exposes them as a list. Classes that carry no such attribute are left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RBD.Client.Common;
using RBD.Client.Domain;

namespace RBD.Client.Components
{
    internal class SecureObjectHelper : ISecureObjectHelper
    {
        public List<SecureAccessAttribute> SecureAccessAttributes { get; private set; }

        public SecureObjectHelper()
        {
            GetSecureAccessAttributes();
        }

        private void GetSecureAccessAttributes()
        {
            // The list is built once here and is not refreshed afterwards, so it reflects the
            // types of the assembly at construction time.
            SecureAccessAttributes = Assembly.GetExecutingAssembly().GetTypes()
                .Where(classInfo => classInfo.IsClass)
                .Select(classInfo => new {classInfo, attribute = classInfo.GetAttribute<SecureAccessAttribute>()})
                .Where(a => a.attribute != null)
                .Select(a => a.attribute)
                .ToList();
        }
    }
}
