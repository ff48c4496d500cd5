namespace RBD.Client.Services.Import.Linkers.Domain
{
    using Guid = System.Guid;
    using System.Collections.Generic;
    using System.Linq;

    using TORNETOR.Client.Dto;

    using NHibernate.Linq;

    using RBD.Client.Domain;
    using RBD.Client.Common.Entity;
    using RBD.Client.Extensions;
    using RBD.Client.Services.Import.Common.Entities.ImportEntities;
    using RBD.Client.Services.Import.DataSource;
    using RBD.Client.Services.Import.Linkers.Base;
    using RBD.Common.Enums;

    /// <summary>
    /// Класс связывания импортируемых данных с базой данных для свойств аудиторий ППЭ
    /// </summary>
    public class StationExamAuditoryPropsLinker : LinkerBase<ImportEntity<StationExamAuditoryPropsDto>, StationExamAuditoryPropsDto, Guid>
    {
        /// <summary>
        /// Инициализирует экземпляр класса
        /// </summary>
        /// <param name="source">
        /// Источник импорта
        /// </param>
        /// <param name="group">
        /// Группа импорта
        /// </param>
        /// <param name="fillExists">
        /// Заполнить список существующими записями
        /// </param>
        public StationExamAuditoryPropsLinker(ImportDataSource source, ImportGroup group, bool fillExists)
            : base(source, group, fillExists)
        {
            this.LinkerFill(source.StationExamAuditoryProps);
        }

        /// <summary>
        /// Действие на этапе связывания
        /// </summary>
        /// <param name="entity">
        /// Обработчик
        /// </param>
        protected override void LinkItem(ImportEntity<StationExamAuditoryPropsDto> entity)
        {
            // The database match is attached first, so the parent bindings below work on the
            // entity that is already linked.
            this.TryToAttachDbItem(ref entity);

            // Пробуем проставить родительские элементы
            this.BindAuditorium(entity, entity.Item, (item, se) =>
                {
                    // Each parent's ProcessParents is subscribed to this item's event, so
                    // processing the property record also processes its auditorium, exam and
                    // exam-auditory parents.
                    item.OnProcessParents += se.ProcessParents;
                });

            this.BindStations(entity, entity.Item, (item, station) =>
                {
                });

            this.BindStationExam(entity, entity.Item, (item, se) =>
                {
                    item.OnProcessParents += se.ProcessParents;
                });

            this.BindStationExamAuditory(entity, entity.Item, (item, se) =>
                {
                    item.OnProcessParents += se.ProcessParents;
                });
        }

        /// <summary>
        /// Действие после выполнения связывания
        /// </summary>
        /// <param name="items">
        /// Множество
        /// </param>
        /// <param name="replace">
        /// Признак перезаиси таблицы
        /// </param>
        protected override void AfterLink(HashSet<ImportEntity<StationExamAuditoryPropsDto>> items, bool replace)
        {
            // записываем данные в глобальный импорт
            this.Source.StationExamAuditoryProps = items.ToList();
        }

        /// <summary>
        /// Заполнить массив существующими записями
        /// </summary>
        public override void FillExists()
        {
            /* Если обрабатываем Печать-Ввод-Обработка, то рассматривам синхронизацию только субъектом РФ */
            if (WizardSettings.Sender == ImportSenderType.PrintInputProcessor)
                return;

            #region Собираем данные

            // Все id пунктов ППЭ, в аудиториях которых есть данные
            var stationsExamAuditory = new HashSet<Tuple<Guid, int, string>>();

            // Кэшируем связанные записи с пунктами ППЭ
            var linkedIds = new HashSet<Tuple<Guid, int, string>>();
            // Keys are (station, exam, auditorium code) triples; records already linked from the
            // import are cached so they are not collected again below.
            linkedIds.UnionWith(
                this.Source.StationExamAuditoryProps
                        .Where(c => c.Linked)
                        .Select(c => new Tuple<Guid, int, string>
                            {
                                First = c.Item.Station,
                                Second = c.Item.Exam,
                                Third = c.Item.AuditoriumCode
                            }));

            // Auditoriums that came in unforced and have no linked property record need their
            // stored properties brought in.
            stationsExamAuditory.UnionWith(
                this.Source.StationExamAuditory
                .Where(c => !c.Forced && !linkedIds.Contains(
                            new Tuple<Guid, int, string>
                                {
                                    First = c.Item.Station,
                                    Second = c.Item.Exam,
                                    Third = c.Item.AuditoriumCode
                                }))
                .Select(c => new Tuple<Guid, int, string>
                {
                    First = c.Item.Station,
                    Second = c.Item.Exam,
                    Third = c.Item.AuditoriumCode
                }));

            // The variable is reused for a different set: unforced property records that failed to
            // link.
            linkedIds = new HashSet<Tuple<Guid, int, string>>(
                this.Source.StationExamAuditoryProps
                    .Where(c => !c.Forced && !c.Linked)
                    .Select(c => new Tuple<Guid, int, string>
                        {
                            First = c.Item.Station,
                            Second = c.Item.Exam,
                            Third = c.Item.AuditoriumCode
                        }));

            // This compares the triples field by field with Any, which makes this step scale with
            // the product of both list sizes.
            stationsExamAuditory.UnionWith(
                this.Source.StationExamAuditory
                    .Where(c => linkedIds.Any(x => x.First == c.Item.Station && x.Second == c.Item.Exam && x.Third == c.Item.AuditoriumCode))
                    .Select(c => new Tuple<Guid, int, string>
                        {
                            First = c.Item.Station,
                            Second = c.Item.Exam,
                            Third = c.Item.AuditoriumCode
                        }));

            // The unlinked property records' own keys are also added, in case their auditorium is
            // not in the import.
            stationsExamAuditory.UnionWith(
                this.Source.StationExamAuditoryProps
                    .Where(c => !c.Forced && !c.Linked)
                    .Select(c => new Tuple<Guid, int, string> 
                        { 
                            First = c.Item.Station, 
                            Second = c.Item.Exam, 
                            Third = c.Item.AuditoriumCode
                        }));

            // Все свойства аудиторий в ППЭ на станции
            var existsDto = new HashSet<StationExamAuditoryPropsDto>();

            // The database query filters only by station, so it can return properties of other
            // exams and auditoriums; the RemoveWhere below narrows them to the collected triples.
            var ids = stationsExamAuditory.Select(x => x.First).ToArray();
            existsDto.UnionWith(RbdStationExamAuditoryProperty.FindDtoAllByStation(ids).AsEnumerable());

            // Очищаем ненужные
            existsDto.RemoveWhere(x => !stationsExamAuditory.Any(y => x.Station == y.First && y.Second == x.Exam && y.Third == x.AuditoriumCode));

            // Очищаем данные по статусу, если обрабатываем "Печать-Ввод-Обработка"
            if (WizardSettings.Sender == ImportSenderType.PrintProcessor)
            {
                // оставляем только отключенные аудитории
                existsDto.RemoveWhere(x => x.PropertyProperty != 0 && x.PropertyProperty != 1);
            }

            #endregion

            // Если субъект синхронизирует данные, то за основу обработки берем флаг экспорта из справочника,
            // для ОИВ всегда считаем истиной
            var allowExport = WizardSettings.Sender == ImportSenderType.PrintProcessor || this.Source.Sender.ExportSettings.ExportPlanning;

            // For PrintProcessor allowExport is always true; otherwise it follows the sender's
            // ExportPlanning setting.
            this.InsertExistentsInSource(existsDto, allowExport);
        }
    }
}
