/*
 * Applies import-readiness rules to auditorium-to-exam assignment props and carries their effects
 * over to the assignments, working on the shared DataSource collections. PrepareToImport keeps a
 * deleted assignment from being deleted while its props are excluded from import, and does the
 * same for deleted props whose assignment is not imported. ProcessDeletedBlockedHidden gathers
 * props into sets by state and then marks or unlinks each assignment that points at props in a
 * set. It then hands over to the assignment refresher's own ProcessDeletedBlockedHidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORNETOR.Client.Dto;
using RBD.Client.Services.Import.Common;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.DataSourceRefreshers.Base;
using RBD.Common.Enums;

namespace RBD.Client.Services.Import.DataSource.DataSourceRefreshers
{
  /// <summary>
  /// ОТВЕТСВЕННОСТЬ:
  /// 
  /// Устранение следствий назначений
  /// Расчет перекрестки
  /// </summary>
  public class StationExamAuditoryPropsRefresher : DataSourceRefresherBase
  {
    /// <summary>
    /// Подготовка перед импортом.
    /// </summary>
    public override void PrepareToImport()
    {
      var excludedSap = new HashSet<StationExamAuditoryPropsDto>();
      // Deleted props that are also hidden are left out here, so the loop below never blocks their
      // deletion.
      excludedSap.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsDeleted && !c.IsHidden).Select(c => c.Item));
      excludedSap.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsNew && !c.ReadyToImport).Select(c => c.Item));

      var excludedSea = new HashSet<StationExamAuditoryDto>();
      // An assignment counts as excluded when any one of its props entries is not ready to import.
      excludedSea.UnionWith(DataSource.StationExamAuditoryProps.Where(c => !c.ReadyToImport).Select(c => c.Item.StationExamAuditoryDto));

      // Only deletions are blocked here: a deleted assignment still headed for import is held back
      // while its props are excluded.
      foreach (var sea in DataSource.StationExamAuditory.Where(c => c.IsDeleted && c.ReadyToImport && excludedSea.Contains(c.Item)))
      {
        RefreshActions.MarkExcludedFromImport(sea, "Заблокировано к удалению из-за исключенного планирования");
      }
      // Deleted props are kept from deletion while their assignment is not imported (excluded,
      // or blocked from deletion just above), so an assignment that stays keeps its props.
      var notImportedSea = new HashSet<StationExamAuditoryDto>();
      // This set is built after the loop above, so assignments marked there can be counted in it.
      notImportedSea.UnionWith(DataSource.StationExamAuditory.Where(c => !c.ReadyToImport).Select(c => c.Item));
      foreach (var seap in DataSource.StationExamAuditoryProps.Where(c => c.IsDeleted && c.ReadyToImport && excludedSap.Contains(c.Item) && notImportedSea.Contains(c.Item.StationExamAuditoryDto)))
      {
        MessageManager.SendWarningMessage(string.Format("Заблокировано к удалению св-ва назначения аудитории {0} на экзамен {1} из-за исключенного назначения аудитории на экзамен", seap.Item.AuditoriumName, seap.Item.ExamName));
        RefreshActions.MarkExcludedFromImport(seap, "Заблокировано к удалению из-за исключенного планирования");
      }

    }

    /// <summary>
    /// Обработка удаленных и запрещенных записей на импорт.
    /// </summary>
    public override void ProcessDeletedBlockedHidden()
    {
      var deletedItems = new HashSet<StationExamAuditoryPropsDto>();
      // Deletions flagged as corrections are left out, so their assignments keep the link.
      deletedItems.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsDeleted && !c.IsDeletedCorrection).Select(c => c.Item));

      var brokenItems = new HashSet<StationExamAuditoryPropsDto>();
      brokenItems.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsBroken).Select(c => c.Item));

      var hiddenItems = new HashSet<StationExamAuditoryPropsDto>();
      hiddenItems.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsHidden).Select(c => c.Item));

      var enumDsc = EnumExtensions.GetDescription(typeof(StationExamAuditoryPropsDto));

      var crossedItems = new HashSet<StationExamAuditoryPropsDto>();
      crossedItems.UnionWith(DataSource.StationExamAuditoryProps.Where(c => c.IsCrossmunitipal).Select(c => c.Item));

      // Assignments that already have this crossing type are skipped, so each one is marked only
      // once.
      foreach (var sea in DataSource.StationExamAuditory.Where(c => !c.IsDeletedPermanently && c.CrossmunitipalType != CrossmunitipalType.AuditoryBetweenMuInBuilding && crossedItems.Contains(c.Item.StationExamAuditoryPropertiesDto)))
      {
        RefreshActions.MarkCrossExcluded(sea, CrossmunitipalType.AuditoryBetweenMuInBuilding);
      }

      // The link is cleared on the assignment itself. This runs before the broken and hidden
      // loops, so an assignment unlinked here no longer matches those sets.
      foreach (var sea in DataSource.StationExamAuditory.Where(c => !c.IsLocked && !c.IsDeleted && deletedItems.Contains(c.Item.StationExamAuditoryPropertiesDto)))
      {
        sea.IsChanged = true;
        sea.Item.AuditoriumDto = null;
        sea.Item.StationExamAuditoryPropertiesDto = null;
        sea.AddInfo("Удалена связка с удаленным назначением аудитории на экзамен на ППЭ");
      }

      foreach (var sea in DataSource.StationExamAuditory.Where(c => !c.IsDeletedByParent && !c.IsBroken && brokenItems.Contains(c.Item.StationExamAuditoryPropertiesDto)))
      {
        RefreshActions.MarkBroken(sea, enumDsc);
      }

      foreach (var sea in DataSource.StationExamAuditory.Where(c => !c.IsHidden && hiddenItems.Contains(c.Item.StationExamAuditoryPropertiesDto)))
      {
        RefreshActions.MarkHidden(sea, enumDsc);
      }

      // This runs last, so the assignment refresher sees the broken, hidden and crossing marks set
      // above.
      DataSourceManager.Refreshers.StationExamAuditory.ProcessDeletedBlockedHidden();
    }
    
  }
}
