/*
 * Links imported subjects (SubjectsDto, int keys) to the database. Unlike the other dictionary
 * linkers here, it checks no mandatory field. Instead, for each item it tries to attach the
 * matching stored record. FillExists loads all stored subjects, and AfterLink writes the linked
 * items to the import source or the shared data source.
 */
namespace RBD.Client.Services.Import.Linkers.Domain
{
    using System.Collections.Generic;
    using System.Linq;

    using Base;
    using Common.Entities.ImportEntities;
    using RBD.Client.Domain;
    using DataSource;
    using Extensions;
    using TORNETOR.Client.Dto;

    using RBD.Common.Enums;

    /// <summary>
    /// Линкер для предметов.
    /// </summary>
    public class SubjectsLinker : LinkerBase<ImportEntity<SubjectsDto>, SubjectsDto, int>
    {
        /// <summary>
        /// Инициализация класса <see cref="SubjectsLinker"/>.
        /// </summary>
        /// <param name="source">Данные.</param>
        public SubjectsLinker(ImportDataSource source, ImportGroup group, bool fillExists) : base(source, group, fillExists)
        {
            LinkerFill(source.Subjects);
        }

        protected override void LinkItem(ImportEntity<SubjectsDto> entity)
        {
            // The entity is passed by ref, so this call may replace the instance the local refers
            // to; nothing else is done per item.
            TryToAttachDbItem(ref entity);
        }

        protected override void AfterLink(HashSet<ImportEntity<SubjectsDto>> items, bool replace)
        {
            if (WizardSettings.AllowImportDictionaries)
                Source.Subjects = Items.ToList();
            else
                DataSourceManager.DataSource.Subjects = Items.ToList();
        }

        public override void FillExists()
        {
            var existsDictionary = new HashSet<SubjectsDto>();
            // Every subject row in the database is loaded and converted to DTOs, and the HashSet
            // drops any that are equal by the DTO's own equality.
            existsDictionary.UnionWith(DatSubjects.FindAll().ToDto());

            InsertExistentsInSource(existsDictionary, false, false);
        }
    }
}
