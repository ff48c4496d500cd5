using System;
using System.Linq;
using Castle.ActiveRecord;
using Iesi.Collections;
using NHibernate.Criterion;
using RBD.Common.Enums;
using RBD.Common.Interfaces;
using RBD.Client.Services.Import;
using RBD.Client.Services.Import.DataSource;

namespace RBD.Client.Domain
    {
    /// <summary>
    /// журнал импорта файлов
    /// </summary>
    [ActiveRecord("rbd_ImportJournal")]
    public class ImportJournal : ActiveRecordBase<ImportJournal>, ICloneable, IChooseExtension
        {
        /// <summary>
        /// id
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native, "Id", SequenceName = "GEN_RBD_ID")]
        public int Id { get; set; }

        /// <summary>
        /// создатель
        /// </summary>
        [Property]
        public string CreatorFIO { get; set; }

        /// <summary>
        /// Редактор
        /// </summary>
        [Property]
        public string EditorFIO { get; set; }

        /// <summary>
        /// дата импорта
        /// </summary>
        [Property]
        public DateTime ImportDate { get; set; }

        /// <summary>
        /// файл отправителя
        /// </summary>
        [Property(ColumnType = "BinaryBlob")]
        public byte[] ImportFile { get; set; }

        /// <summary>
        /// имя файла отправителя
        /// </summary>
        [Property]
        public string ImportFileName { get; set; }

        /// <summary>
        /// дата последнего изменения файла
        /// </summary>
        [Property]
        public DateTime? ImportFileChangeDate { get; set; }

        /// <summary>
        /// размер файла
        /// </summary>
        [Property]
        public long ImportFileSize { get; set; }

        /// <summary>
        /// Файл удален
        /// </summary>
        [Property]
        public bool IsFileDeleted { get; set; }

        /// <summary>
        /// тип отперавителя
        /// </summary>
        [Property]
        public ImportSenderType SenderType { get; set; }

        /// <summary>
        /// название типа отправителя
        /// </summary>
        public string SenderTypeName
            {
            get
                {
                // The text comes from the enum description, so changing the enum's description
                // attribute changes what is displayed.
                return SenderType.GetDescription();
                }
            }

        /// <summary>
        /// код отправителя
        /// территория для фед импорта
        /// регион для рег импорта
        /// </summary>
        [Property]
        public string SenderCode { get; set; }

        /// <summary>
        /// имя отправителя
        /// название территории для фед импорта
        /// название региона для рег импорта
        /// </summary>
        [Property]
        public string SenderName { get; set; }

        /// <summary>
        /// количество мун импортируемых учреждений
        /// </summary>
        [Property]
        public int MOYOCount { get; set; }

        /// <summary>
        /// количество импортируемых уч-ий всех форм
        /// </summary>
        [Property]
        public int YOCount { get; set; }

        /// <summary>
        /// количество импортируемых ЕФ участников ГИА
        /// </summary>
        [Property]
        public int ParticipantsCount { get; set; }

        /// <summary>
        /// количество ППЗ
        /// </summary>
        [Property]
        public int StationsCount { get; set; }

        /// <summary>
        /// количество работников ППЗ
        /// </summary>
        [Property]
        public int StationWorkersCount { get; set; }

        /// <summary>
        /// результат проверки
        /// </summary>
        [Property]
        public JournalResultEnum ImportResult { get; set; }

        /// <summary>
        /// название результата проверки
        /// </summary>
        public string ImportResultName
            {
            get
                {
                // The display name is derived from ImportResult each time and is not stored, since
                // it has no mapping attribute.
                return ImportResult.GetDescription();
                }
            }

        /// <summary>
        /// Выбран
        /// </summary>
        public bool Choose { get; set; }

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns>Новый объект-клон</returns>
        public object Clone()
            {
            // The copy is shallow: ImportFile is the same byte array in both objects, so changing
            // its contents affects the original too. Id and Choose are copied as well.
            return MemberwiseClone();
            }

        /// <summary>
        /// Метод получения последней дата/время импорта по выбранному отправителю
        /// </summary>
        /// <param name="sender">Объект отправителя</param>
        /// <returns>Объект</returns>
        public static ImportJournal GetLastImport(SenderInfo sender)
            {
            // All rows for the sender are loaded and sorted in memory, so the cost grows with the
            // journal size. SenderType and SenderCode must both match; sender must not be null.
            ImportJournal[] list = FindAll(new[]
            {
                Restrictions.Eq("SenderType",sender.SenderType),
                Restrictions.Eq("SenderCode",sender.SenderCode)
            });

            // The latest ImportDate wins regardless of ImportResult, so a failed import can be
            // returned. If two entries share the same date, which one is chosen is not defined.
            var max = list.OrderByDescending(c => c.ImportDate).FirstOrDefault();
            // FirstOrDefault already yields null for an empty list, so both branches return the
            // same thing when nothing matches.
            if (max != null)
                {
                    return max;
                }
            return null;
            }

        /// <summary>
        /// Последний успешный импорт по РОИЦ
        /// </summary>
        /// <returns></returns>
        public static ImportJournal GetLastImportFromValnoren()
            {
            // With several successful Valnoren imports, the one with the latest ImportDate is
            // returned. Returns null when
            // none exist.
            return FindAll(new[]
            {
                Restrictions.Eq("SenderType", ImportSenderType.Valnoren),
                Restrictions.Eq("ImportResult",JournalResultEnum.Success)
            }).OrderByDescending(c => c.ImportDate).FirstOrDefault();
            }
        }
    }
