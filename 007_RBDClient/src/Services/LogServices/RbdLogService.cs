/*
 * Turns stored log bytes back into typed log entries. At type initialization it scans the
 * executing assembly for concrete BaseLogEntity subclasses carrying RbdLogTypeAttribute and maps
 * each log type to its class; Deserialize looks up that class, decrypts the bytes and reads them
 * as XML.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using System.IO;
using System.Collections.Generic;
using RBD.Client.Interfaces;

namespace RBD.Client.Services.LogServices
{
    public class RbdLogService
    {
        private static readonly Dictionary<UsrDataType, Type> UsrDataTypes = new Dictionary<UsrDataType, Type>();

        static RbdLogService()
        {
            var entityTypes =
                Assembly.GetExecutingAssembly().GetTypes().Where(x => !x.IsAbstract).
                    Where(x => x.IsSubclassOf(typeof (BaseLogEntity))).
                    ToArray();

            foreach (var entityType in entityTypes)
            {
                var logTypeAttribute = entityType.GetAttribute<RbdLogTypeAttribute>();

                if (logTypeAttribute != null)
                {
                    // Dictionary.Add throws on a repeated key, so two entity classes declaring the
                    // same LogType make the type initializer fail.
                    UsrDataTypes.Add(logTypeAttribute.LogType, entityType);
                }
            }
        }

        public static BaseLogEntity Deserialize(byte[] data, UsrDataType usrDataType)
        {
            var arrayType = ResolveType(usrDataType);
            return Deserialize(data, arrayType);
        }

        private static Type ResolveType(UsrDataType usrDataType)
        {
            if (UsrDataTypes.ContainsKey(usrDataType))
            {
                return UsrDataTypes[usrDataType];
            }
            // Unregistered types give null here instead of throwing.
            return null;
        }

        private static BaseLogEntity Deserialize(byte[] data, Type arrayType)
        {
            using (MemoryStream ms = new MemoryStream(CryptoHelper.Decrypt(data)))
            {
                XmlSerializer serializer = new XmlSerializer(arrayType);
                // The as cast yields null if the XML does not produce a BaseLogEntity.
                return serializer.Deserialize(ms) as BaseLogEntity;
            }
        }

        protected static ISerializer Serializer { get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); } }
    } 
}
