/*
 * Replaces the system search templates in the database with a supplied set inside one ActiveRecord
 * TransactionScope. UpdateSearchTemplate first deletes every row of template type 0. Then, for
 * each supplied template, it checks by id whether a row is still present, updating it if so and
 * inserting a new one otherwise. Each helper opens its session from the ActiveRecord session
 * factory holder and runs raw SQL, so ActiveRecord must be initialized before use.
 */
using System;
using Castle.ActiveRecord;
using NHibernate;
using System.Runtime.Serialization.Formatters.Binary;

namespace RBD.Client.Updater
{
    public class SearchTemplateHelper
    {
        /// <summary>
        /// Обновление системных шаблонов
        /// Удаляются все существующие системные шаблоны из базы,
        /// и переносятся из xml
        /// </summary>
        public static void UpdateSearchTemplate(SearchTemplateContainer[] p1)
        {
            using (TransactionScope scope = new TransactionScope()) {
                // Rows of other template types survive this delete. If one shares an id with a
                // supplied template, Update overwrites it, including its type.
                DeleteSystemTemplates();
                // A null array throws here after the delete has run. An empty array runs only the
                // delete and never votes for a commit.
                foreach (var item in p1) {
                    if (Exist(item.Id)) {
                        Update(item);
                    }
                    else {
                        Insert(item);
                    }
                    // A commit is voted after each template is written.
                    scope.VoteCommit();
                }
            }
        }

        /// <summary>
        /// Удаление системных шаблонов
        /// </summary>
        private static void DeleteSystemTemplates()
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            var sql = session.CreateSQLQuery("DELETE FROM rbd_SearchTemplates WHERE SearchTemplateType = 0");
            sql.ExecuteUpdate();
        }

        private static bool Exist(Guid templateId)
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            var sql = session.CreateSQLQuery("select * from rbd_SearchTemplates where SearchTemplateId=:Id");
            sql.SetParameter<Guid>("Id", templateId);
            // Any single matching row means the template exists. UniqueResult throws if more than
            // one row has this id.
            var obj = sql.UniqueResult();
            return obj != null ;
        }

        private static void Update(SearchTemplateContainer template)
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            var sql = session.CreateSQLQuery(@"
                                UPDATE rbd_SearchTemplates
                                SET SearchTemplateType = :TemplateType,
                                    SearchTemplateCode = :Code,
                                    SearchTemplateName = :Name,
                                    UpdateDate = :Date,
                                    MainTreeType = :TreeType,
                                    Template = :Template
                                WHERE SearchTemplateId = :Id
                                   ");
            sql.SetParameter<Guid>("Id", template.Id);
            sql.SetParameter<Int32>("TemplateType", template.SearchTemplateType);
            sql.SetParameter<string>("Code", template.SearchTemplateCode);
            sql.SetParameter<string>("Name", template.SearchTemplateName);
            // UpdateDate is set to the local time of this run; it is not taken from the template.
            sql.SetParameter<DateTime>("Date", DateTime.Now);
            sql.SetParameter<int>("TreeType", template.MainTreeType);
            // The serialized template bytes are stored as they are in the Template column.
            sql.SetParameter<byte[]>("Template", template.TemplateValue);            
            sql.ExecuteUpdate();
        }

        private static void Insert(SearchTemplateContainer template)
        {
            var session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(object));
            var sql = session.CreateSQLQuery(@"
                                INSERT INTO rbd_SearchTemplates
	                                (SearchTemplateId
	                                ,SearchTemplateType
	                                ,SearchTemplateCode
	                                ,SearchTemplateName
	                                ,UpdateDate
	                                ,MainTreeType
	                                ,Template)
                                VALUES
                                   (
	                                :Id,
                                    :TemplateType,
                                    :Code,
	                                :Name,
	                                :Date,
	                                :TreeType,
	                                :Template
                                   ) ");
            // Uses the same parameter set as Update, with the id becoming the key of the new row.
            sql.SetParameter<Guid>("Id", template.Id);
            sql.SetParameter<Int32>("TemplateType", template.SearchTemplateType);
            sql.SetParameter<string>("Code", template.SearchTemplateCode);
            sql.SetParameter<string>("Name", template.SearchTemplateName);
            sql.SetParameter<DateTime>("Date", DateTime.Now);
            sql.SetParameter<int>("TreeType", template.MainTreeType);
            sql.SetParameter<byte[]>("Template", template.TemplateValue);
            sql.ExecuteUpdate();

        }
    }
}
