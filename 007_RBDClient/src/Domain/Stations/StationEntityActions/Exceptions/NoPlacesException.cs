/*
 * Describes auditorium place shortfalls so they can be reported. NoPlaceEntity records the exam
 * id, the limit potential and how many participants got no seat. NoPlacesException wraps one such
 * record, and NoPlacesSummaryException wraps a list of them. GetMessage turns a record into
 * display text.
 */
using System;
using System.Collections.Generic;
using Castle.ActiveRecord;

using RBD.Client.Domain.Private.Queryes.Entities;
using RBD.Client.Domain.Stations.AuditoriumBunches;
using RBD.Common.Enums;

namespace RBD.Client.Domain.Stations.StationEntityActions.Exceptions
{
  public static class NoPlaceEntityExtensions
  {
    /// <summary>
    /// Looks up the exam through DatExams.Find and formats "specialization name: count". A marker
    /// is appended only for LimitPotencial.Special, so a count of 12 with Special gives "Name: 12
    /// (спец.)", and otherwise just "Name: 12".
    /// </summary>
    public static string GetMessage(this NoPlaceEntity entity)
    {
      var exam = DatExams.Find(entity.ExamGlobalId);

      return string.Format("{0}: {1}{2}", exam.SubjectCode.SpecializationName,
        entity.PlaceCount, entity.LimitPotencial == LimitPotencial.Special ? " (спец.)" : string.Empty);
    }
  }

  public class NoPlacesException : Exception
  {
    public NoPlacesException(NoPlaceEntity noPlaceEntity)
    {
      NoPlaceEntity = noPlaceEntity;
    }

    public NoPlaceEntity NoPlaceEntity { get; private set; }
  }

  public class NoPlaceEntity
  {
    public int ExamGlobalId { get; set; }
    public LimitPotencial LimitPotencial { get; set; }
    public int PlaceCount { get; set; }
  }
}

namespace RBD.Client.Domain.Stations.StationEntityActions.Exceptions
{
  /// <summary>
  /// Сумарный обработчик ошибок о нехватке аудиторий
  /// </summary>
  public class NoPlacesSummaryException : Exception
  {
    public NoPlacesSummaryException(List<NoPlaceEntity> noPlaceEntities)
    {
      NoPlaceEntities = noPlaceEntities;
    }

    public List<NoPlaceEntity> NoPlaceEntities { get; private set; }
  }
}
