/*
 * Round-trips every concrete DtoBase subclass that has a BulkTable attribute through
 * XmlSerializer, as one test case per type in name order. Each case builds a one-item list under
 * the type's root tag, serializes it to a string, and reads it back. It then expects the same id
 * and an equal item. A type with an enum property whose enum has no members is skipped with
 * Assert.Ignore rather than failed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NUnit.Framework;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Tests.Dto
{
    [TestFixture]
    public class DtoXmlTests
    {
        // The bulk exchange files hold one list of a DTO type under the root tag its BulkTable names.
        private static IEnumerable<Type> BulkTypes()
        {
            return typeof(DtoBase).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(DtoBase)) && t.GetCustomAttributes(typeof(BulkTableAttribute), true).Any())
                .OrderBy(t => t.Name);
        }

        [TestCaseSource(nameof(BulkTypes))]
        public void BulkTypeList_GoesThroughItsXmlFileAndBack(Type type)
        {
            // BulkTypes yields only types that carry the attribute, so First always finds one.
            var root = ((BulkTableAttribute)type.GetCustomAttributes(typeof(BulkTableAttribute), true).First()).RootTagName;
            var listType = typeof(List<>).MakeGenericType(type);
            var item = (DtoBase)Activator.CreateInstance(type);
            item.DtoID = Guid.NewGuid();
            // An enum field of a real record holds one of its named values (XML writes the name).
            foreach (var property in type.GetProperties().Where(p => p.CanWrite && !p.IsDefined(typeof(XmlIgnoreAttribute), true)))
            {
                var enumType = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (!enumType.IsEnum) continue;
                var values = Enum.GetValues(enumType);
                if (values.Length == 0)
                    Assert.Ignore(enumType.Name + " has no members yet: a " + type.Name + " can't be written to XML");
                // GetValues returns named members only, so the value set here can always be
                // written by name.
                property.SetValue(item, values.GetValue(0), null);
            }

            // The explicit root replaces the serializer's default root name for a list, which is
            // why the output is checked for the root tag.
            var serializer = new XmlSerializer(listType, new XmlRootAttribute(root));

            var list = (IList)Activator.CreateInstance(listType);
            list.Add(item);

            var writer = new StringWriter();
            serializer.Serialize(writer, list);
            Assert.That(writer.ToString(), Does.Contain("<" + root));

            var back = (IList)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.That(back.Count, Is.EqualTo(1));
            Assert.That(((DtoBase)back[0]).DtoID, Is.EqualTo(item.DtoID));
            // Equality must hold for an item that has only its id and enum values set after the
            // round trip.
            Assert.That(back[0].Equals(item), Is.True);
        }
    }
}
