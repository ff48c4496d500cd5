/*
 * Castle ActiveRecord entity for the orl_AuditoriumBunch table: a named group of auditoriums at
 * one station for one exam date, with a priority, a bunch type and a special-seating flag.
 * CreateBunch builds a bunch and saves it at once. AddAuditorium then saves a separate
 * OrlAuditoriumInBunch row pointing back to this bunch and appends it to the in-memory
 * AuditoriumInBunch list. Because that collection is mapped Inverse, the link row's own
 * AuditoriumBunch reference writes the AuditoriumBunchID column, not the collection.
 */
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;
using RBD.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RBD.Client.Domain.Stations
{
    [ActiveRecord("orl_AuditoriumBunch")]
    [Description("Группа аудиторий")]
    public class OrlAuditoriumBunch : BaseGuidCreateDate<OrlAuditoriumBunch>
    {
        /// <summary>
        /// Callers need a public parameterless constructor because object initializers such as the
        /// one in CreateBunch use it.
        /// </summary>
        public OrlAuditoriumBunch()
        {
            // Starts with an empty list so that AddAuditorium can call Add on a bunch that was
            // just created in code, without a null check.
            AuditoriumInBunch = new List<OrlAuditoriumInBunch>();
        }

        /// <summary>
        /// Первичный ключ.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb,
            Column = "AuditoriumBunchID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000",
            Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Ппэ.
        /// </summary>
        [BelongsTo("StationID", NotNull = true)]
        [Description("ППЭ")]
        public virtual RbdStations Station { get; set; }

        /// <summary>
        /// Приоритет группы.
        /// </summary>
        [Description("Приоритет группы")]
        [Property(Column = "Priority", NotNull = true)]
        public virtual int Priority { get; set; }

        /// <summary>
        /// Наименование группы.
        /// </summary>
        [Description("Наименование группы аудиторий")]
        [Property(Column = "BunchName", NotNull = true)]
        public virtual string Name { get; set; }

        /// <summary>
        /// Дата экзамена.
        /// </summary>
        [Description("Дата экзамена")]
        [Property(Column = "ExamDate", NotNull = true)]
        public virtual string ExamDate { get; set; }

        /// <summary>
        /// Описание группы.
        /// </summary>
        [Property(Column = "BunchDescription")]
        [Description("Описание группы аудиторий")]
        public virtual string Description { get; set; }

        /// <summary>
        /// Тип группы.
        /// </summary>
        [Property(Column = "BunchType", NotNull = true)]
        [Description("Тип группы аудиторий")]
        public virtual AuditoriumBunchType BunchType { get; set; }

        /// <summary>
        /// Требуется специализированная рассадка.
        /// </summary>
        [Property(Column = "LimitPotencial")]
        [Description("Специализированная рассадка")]
        public virtual LimitPotencial LimitPotencial { get; set; }

        #region Отношения

        /// <summary>
        /// Аудитории в группе.
        /// </summary>
        [HasMany(Cascade = ManyRelationCascadeEnum.All,
            Lazy = true,
            Inverse = true,
            ColumnKey = "AuditoriumBunchID",
            Table = "orl_AuditoriumInBunch")]
        public virtual IList<OrlAuditoriumInBunch> AuditoriumInBunch { get; set; }

        #endregion

        /// <summary>
        /// Создает новую группу аудиторий
        /// </summary>
        public static OrlAuditoriumBunch CreateBunch(Guid stationId,
            string name,
            int priority,
            string examDate,
            LimitPotencial limitPotencial, AuditoriumBunchType auditoriumBunchType)
        {
            // The station is looked up by id and attached as an entity reference, because the
            // mapping stores StationID through a BelongsTo relation.
            var bunch = new OrlAuditoriumBunch
            {
                Station = RbdStations.Find(stationId),
                Name = name,
                Priority = priority,
                ExamDate = examDate,
                LimitPotencial = limitPotencial,
                BunchType = auditoriumBunchType,
            };

            // The bunch is written to the database before it is returned, so callers get an
            // already persisted object and can add auditoriums to it straight away.
            bunch.Create();

            return bunch;
        }

        /// <summary>
        /// Создать аудиторию для группы
        /// </summary>
        /// <param name="auditoriumId">Ид сущности аудитории</param>
        /// <param name="examForm">Форма экзамена для привязки аудитории</param>
        /// <returns>Аудитория в группе</returns>
        public OrlAuditoriumInBunch AddAuditorium(Guid auditoriumId, ExamForm examForm)
        {
            // The link row carries the bunch reference itself, because the inverse mapping takes
            // AuditoriumBunchID from here, and that column is NotNull.
            var auditoriumInBunch = new OrlAuditoriumInBunch
            {
                Auditorium = RbdAuditoriums.Find(auditoriumId),
                AuditoriumBunch = this,
                ExamForm = examForm
            };

            // The link is saved explicitly instead of being left to the cascade on the collection,
            // so it exists in the database as soon as this method returns.
            auditoriumInBunch.Create();

            // Appending keeps the loaded collection in step with what was just saved, so code
            // reading AuditoriumInBunch in the same session sees the new auditorium without
            // reloading.
            AuditoriumInBunch.Add(auditoriumInBunch);

            return auditoriumInBunch;
        }
    }
}
