using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.MVP;
using RBD.Client.Services.Export;
using RBD.Common.Enums;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Forms.Dialogs.Export.ExportBuilders
{
    /// <summary>
    /// Base of the export preview builders: the sender and receiver levels, the options of the
    /// last build (Settings, which the builders compare to decide whether a cached count is still
    /// valid), and the SQL runner the counts share.
    /// </summary>
    public abstract class ExportBuilderBase : IExportBuilder
    {
        protected ExportBuilderBase(MainTreeType sender, MainTreeType reciever, ExportSettings settings)
        {
            Sender = sender;
            Reciever = reciever;
            Settings = settings;
        }

        /// <summary>
        /// Level that exports
        /// </summary>
        protected MainTreeType Sender { get; private set; }

        /// <summary>
        /// Level the package is for
        /// </summary>
        protected MainTreeType Reciever { get; private set; }

        /// <summary>
        /// Options of the last build
        /// </summary>
        protected ExportSettings Settings { get; set; }

        /// <summary>
        /// Key of the user (its level, school and municipality)
        /// </summary>
        protected static IKeyCode Key
        {
            get { return ServicesPresenter.Key; }
        }

        public abstract List<ExportAbstractEntity> BuildExportPreview(ExportSettings settings);

        /// <summary>
        /// Runs the SQL and maps its columns onto T by alias. :id is the sender's own object (its
        /// school for a school sender, else its municipality); :examsIds the chosen exams (none
        /// chosen matches no exam).
        /// </summary>
        protected List<T> Execute<T>(string sql, HashSet<int> examsIds)
        {
            var query = new SimpleQuery<T>(typeof(RbdGovernments), QueryLanguage.Sql, sql);
            if (sql.Contains(":id"))
            {
                var key = ServicesPresenter.Key;
                query.SetParameter("id", Sender == MainTreeType.School ? key.OYId : key.MOYOId);
            }
            if (sql.Contains(":examsIds"))
            {
                var ids = examsIds != null && examsIds.Count > 0 ? examsIds.ToArray() : new[] { -1 };
                query.SetParameterList("examsIds", ids);
            }
            query.SetResultTransformer(Transformers.AliasToBean(typeof(T)));
            return query.Execute().ToList();
        }

        /// <summary>
        /// Condition (to append after WHERE on dat_Exams ex) that leaves out the exams of the additional
        /// stage (wave 3) in a package for the region: the region's exporter never takes them.
        /// </summary>
        protected string GetAdditionalWaveFilter()
        {
            return Reciever == MainTreeType.Region ? " and ex.WaveCode <> 3 " : string.Empty;
        }

        /// <summary>
        /// Condition (to append after WHERE on rbd_Participants p) that leaves out participants whose
        /// registration is locked, while blocking by date is on; empty otherwise.
        /// </summary>
        protected string ExcludeBlockedParticipantsQuery()
        {
            if (!ServicesPresenter.ConfigService.BlockByDateEnabled)
                return string.Empty;
            return " and not exists (select 1 from rbd_Locks l where l.ObjectId = p.ParticipantID and l.ObjectTypeCode = 1 and COALESCE(l.LockStatusCode, 0) <> 0) ";
        }
    }
}
