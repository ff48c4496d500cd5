/*
 * Provides shared helpers for log services: stamping new log entities with the current time and
 * user, turning an entry into an encrypted UsrData row that is also written to a file, and
 * deciding whether database logging may happen. The table check runs once in the static
 * constructor, and only when an MSSQL connection is configured.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Domain.Base;
using RBD.Client.Interfaces;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.LogServices
{
    public class LogServiceBase
    {
        /// <summary>
        /// Stays false when no MSSQL connection is configured, so CanWriteLog then always returns
        /// false.
        /// </summary>
        protected static readonly bool TableExist;

        static LogServiceBase()
        {
            if (ConfigService.MssqlConnection)
            {
                TableExist = SqlUtils.CheckExistTable("usr_Data");    
            }
        }

        /// <summary>
        /// The same bytes go to the database row and to the daily file, so both hold one identical payload: the
        /// entry's XML, encrypted, as RbdLogService reads it.
        /// </summary>
        protected static UsrData CreateLogRow<T>(T obj, UsrDataType dataType) where T : class
        {
            byte[] data;
            using (var xml = new MemoryStream())
            {
                // Serializes by the runtime type rather than T, so a derived entry keeps its own
                // fields in the XML.
                new XmlSerializer(obj.GetType()).Serialize(xml, obj);
                data = CryptoHelper.Encrypt(xml.ToArray());
            }
            var usrData = UsrData.Create(data, dataType);
            // The file write happens here, whether or not CanWriteLog would allow the database
            // write.
            FileLogService.LogToFile(dataType, data);
            return usrData;
        }

        protected static T CreateLogEntity<T>() where T : BaseLogEntity, new()
        {
            T logEntity = new T();
            logEntity.CreateDate = DateTime.Now;
            logEntity.Login = GetUserLogin();
            logEntity.UserName = GetUserName();
            return logEntity;
        }

        protected static string GetUserLogin()
        {
            var user = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;
            // Falls back to "undefined" when no user is set, so the entry is still created.
            return user != null ? user.Login : "undefined";
        }

        protected static string GetUserName()
        {
            var user = WinsdorContainer.GetContainer.Resolve<IUserPrincipal>().User;
            return user != null ? user.UserName : "undefined";
        }

        /// <summary>
        /// Each property resolves from the container on every access rather than caching the
        /// instance.
        /// </summary>
        protected static ISerializer Serializer { get { return WinsdorContainer.GetContainer.Resolve<ISerializer>(); } }
        protected static IKeyCode Key { get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); } }
        protected static IConfigService ConfigService { get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); } }

        protected static bool CanWriteLog()
        {
            // The cached table flag is checked before the container-resolved services.
            if(!TableExist) return false;
            if (!Key.IsValnoren) return false;
            if (!ConfigService.MssqlConnection) return false;
            return true;
        }
    }
}
