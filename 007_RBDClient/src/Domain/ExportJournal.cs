using System;
using Castle.ActiveRecord;
using Iesi.Collections;
using NHibernate.Criterion;
using RBD.Client.MVP;
using RBD.Common.Enums;
using RBD.Common.Interfaces;

namespace RBD.Client.Domain
    {
    /// <summary>
    /// журнал экспорта файлов
    /// </summary>
    [ActiveRecord("rbd_ExportJournal")]
    public class ExportJournal : ActiveRecordBase<ExportJournal>, ICloneable, IChooseExtension
        {
        /// <summary>
        /// id
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native, "Id", SequenceName = "GEN_RBD_ID")]
        public int Id { get; set; }

        /// <summary>
        /// id получателя Гуид
        /// </summary>
        [Property]
        public Guid ReceiverId { get; set; }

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
        /// дата экспорта
        /// </summary>
        [Property]
        public DateTime ExportDate { get; set; }

        /// <summary>
        /// файл получателя
        /// </summary>
        [Property(ColumnType = "BinaryBlob")]
        public byte[] ExportFile { get; set; }

        /// <summary>
        /// имя файла получателя
        /// </summary>
        [Property]
        public string ExportFileName { get; set; }

        /// <summary>
        /// дата последнего изменения файла
        /// </summary>
        [Property]
        public DateTime? ExportFileChangeDate { get; set; }

        /// <summary>
        /// размер файла
        /// </summary>
        [Property]
        public long ExportFileSize { get; set; }

        /// <summary>
        /// Файл удален
        /// </summary>
        [Property]
        public bool IsFileDeleted { get; set; }

        /// <summary>
        /// тип получателя
        /// </summary>
        [Property]
        public MainTreeType ReceiverType { get; set; }

        /// <summary>
        /// название типа получателя
        /// </summary>
        public string ReceiverTypeName
            {
            get
                {
                // The displayed name is taken from the description of the MainTreeType value, read as the
                // main tree reads it: the region's is the format «РЦОИ, {0}, ОИВ» with the GEK's name.
                return String.Format(ReceiverType.GetDescription(), ServicesPresenter.Resource.GEK);
                }
            }

        /// <summary>
        /// код получателя
        /// территория для фед импорта
        /// регион для рег импорта
        /// </summary>
        [Property]
        public int ReceiverCode { get; set; }

        /// <summary>
        /// имя получателя
        /// название территории для фед импорта
        /// название региона для рег импорта
        /// </summary>
        [Property]
        public string ReceiverName { get; set; }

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
        public JournalResultEnum ExportResult { get; set; }

        /// <summary>
        /// название результата проверки
        /// </summary>
        public string ExportResultName
            {
            get
                {
                return ExportResult.GetDescription();
                }
            }

        /// <summary>
        /// Выбран
        /// </summary>
        public virtual bool Choose { get; set; }

        /// <summary>
        /// Создает копию объекта
        /// </summary>
        /// <returns>Новый объект-клон</returns>
        public object Clone()
            {
            // The copy is shallow, so ExportFile is shared with the original. Id is copied as
            // well.
            return MemberwiseClone();
            }

        /// <summary>
        /// Вставляем данные в журнал
        /// </summary>
        public static void InsertEntryInJournal(ExportJournal journal)
            {
            // The copy is saved inside an ActiveRecord transaction scope, so the insert is
            // committed or rolled back as a single unit.
            using (new Castle.ActiveRecord.TransactionScope())
                {
                // A clone is saved instead of the passed object, so the caller's instance stays
                // detached and can be reused for further entries.
                var exportJournal = journal.Clone() as ExportJournal;
                // Clone always returns an ExportJournal, so this check never fails for this type.
                if (exportJournal != null)
                    {
                    // SaveCopyAndFlush persists a new copy and writes it right away; the journal
                    // and exportJournal objects themselves do not become the persistent instance.
                    exportJournal.SaveCopyAndFlush();
                    }
                }
            }
        }
    }
