/*
 * Copies auditory entities by serializing each one and deserializing the result into a new object.
 * The serializer comes from the application container.
 */
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Interfaces;
using static RBD.WinsdorContainer;

namespace RBD.Client.Common.Entity.StationEntities
{
    public static class AuditoriumEntityExtensions
    {
        public static List<AuditoryEntity> DeepCopy(this IEnumerable<AuditoryEntity> items)
        {
            return items.Select(entity => entity.DeepCopy()).ToList();
        }

        public static AuditoryEntity DeepCopy(this AuditoryEntity item)
        {
            var serialized = Serializer.Serialize(item);
            var deserialized= Serializer.Deserialize<AuditoryEntity>(serialized);
            return deserialized;
        }

        /// <summary>
        /// The serializer is resolved again on every read, so copying a list asks the container
        /// once per item.
        /// </summary>
        private static ISerializer Serializer
        {
            get
            {
                return GetContainer.Resolve<ISerializer>();
            }
        }
    }
}
