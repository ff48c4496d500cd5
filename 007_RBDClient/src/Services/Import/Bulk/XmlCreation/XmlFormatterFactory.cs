using System;
using RBD.Client.Services.Import.Bulk.XmlCreation.XmlFormatters;
using TORNETOR.Client.Dto;
using TORNETOR.Client.Dto.Consolidation;

namespace RBD.Client.Services.Import.Bulk.XmlCreation
{
    /// <summary>
    /// The formatter of a DTO type's fields in the bulk XML: the kinds with fields of their own
    /// (answers, appeals, appeal tasks, participants) have their formatters, the rest the standard one.
    /// </summary>
    public static class XmlFormatterFactory
    {
        public static IXmlFormatter GetFormatter(Type dtoType)
        {
            if (dtoType == typeof(AnswersDto)) return new AnswersXmlFormatter();
            if (dtoType == typeof(AppealsDto)) return new AppealsXmlFormatter();
            if (dtoType == typeof(AppealTasksDto)) return new AppealTasksXmlFormatter();
            if (dtoType == typeof(ParticipantsDto)) return new ParticipantsXmlFormatter();
            return new StandardXmlFormatter();
        }
    }
}
