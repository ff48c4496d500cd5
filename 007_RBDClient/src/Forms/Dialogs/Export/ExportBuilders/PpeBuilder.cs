/*
 * Builds the export preview rows for the selected exams and marks in red the participant column of
 * any row that has participants without a GIA count.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Castle.Core;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Services.Export;
using RBD.Common.Enums;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    public class PpeBuilder : ExportBuilderBase
    {
        public PpeBuilder(MainTreeType sender,MainTreeType reciever, ExportSettings settings) : base(sender, reciever, settings)
        {
        }

        public override List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings)
        {
            // The query is materialized into a list so that the background colors set below stay
            // on the same objects that are returned.
            var entities = RbdStations.FinExportEntity(Key.MOYOId, Settings.ExportedExamsIds.ToArray()).ToList();
            // Only rows with a positive ParticipantWithoutGiaCount get a LightCoral background on
            // the ParticipantForPpe column; rows with zero keep the default.
            entities.Where(x => x.ParticipantWithoutGiaCount > 0).ForEach(x => x.CellBackgroundColor = new CellBackgroundColor { BackColor = Color.LightCoral, ColumnName = "ParticipantForPpe" });

            return entities;
        }
    }
}
