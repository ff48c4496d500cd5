/*
 * Keeps a plain-text backup of log records in a daily file and reads such files back. Writing
 * wraps the type tag and serialized bytes in a SimpleLogEntity, serializes that with
 * ClientSerializer and Base64-encodes it, so each record occupies one line; loading reverses this
 * line by line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Castle.ActiveRecord;
using RBD.Client.Components;
using RBD.Client.Domain;

namespace RBD.Client.Services.LogServices
{
    class FileLogService
    {
        public static void LogToFile(UsrDataType userDataType, byte[] data)
        {
            var simpleLogEntity = new SimpleLogEntity
                                      {
                                          Data = data,
                                          UserDataType = userDataType
                                      };
            var serializer = new ClientSerializer();
            var entityData = serializer.Serialize(simpleLogEntity);
            // Base64 keeps line breaks out of the binary payload, which the one-record-per-line
            // reading in LoadLogFile depends on.
            var row = Convert.ToBase64String(entityData);
            var fileName = GetFileName();
            // Write failures are logged and swallowed, so CreateLogRow still returns its row to
            // the caller.
            try{
                using(StreamWriter writer = new StreamWriter(fileName, true))
                {
                    writer.WriteLine(row);
                }
            }catch (System.Exception ex)
            {
                Logger.GetLogger().Error(string.Format("Ошибка при сохранении файла {0}", fileName), ex);
            }

        }

        private static string GetFileName()
        {
            // The date stamp gives one file per calendar day, and records of the same day are
            // appended to that file.
            return string.Format(@"\log\rdd_act_{0}.log", DateTime.Now.ToString("yyMMdd"));
        }

        public static List<SimpleLogEntity> LoadLogFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                throw new NotFoundException("Файл не найден");
            }
            var items = new List<SimpleLogEntity>();

            using (StreamReader reader = File.OpenText(fileName))
            {
                while(!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    var entity = DeserializeLogEntity(line);
                    items.Add(entity);
                }
            }
            return items;
        }

        private static SimpleLogEntity DeserializeLogEntity(string line)
        {
            var data = Convert.FromBase64String(line);
            var serializer = new ClientSerializer();
            try
            {
                // A line that fails to deserialize yields null, so the list from LoadLogFile may
                // contain null entries.
                return serializer.Deserialize<SimpleLogEntity>(data);
            }
            catch
            {
                return null;
            }
        }
    }
}
