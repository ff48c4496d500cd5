/*
 * Imports exam certificates from a '%'-separated CSV file and replaces the stored certificates and
 * marks for the matched participants. Import parses the file into a set of entities and looks them
 * up in rbd_Participants by document series and number in batches. It reports file rows with no
 * database match, then builds one certificate per matching row. In one transaction it deletes the
 * old marks and certificates and creates the new ones. Progress goes to the FbsDataExchangeDialog
 * bar, and text goes out through OnMessage.
 */
using System;
using TORNETOR.Client.Dto.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using LINQtoCSV;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Forms.Dialogs;
using RBD.Client.Interfaces;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;

namespace RBD.Client.Services.ImportFBS
{
    public class ImportFbs
    {
        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get { return WinsdorContainer.GetContainer.Resolve<IConfigService>(); }
        }

        private static IProgressBarService ProgressBar
        {
            get { return WinsdorContainer.GetContainer.Resolve<IProgressBarService>(); }
        }

        protected IKeyCode Key
        {
            get { return WinsdorContainer.GetContainer.Resolve<IKeyCode>(); }
        }

        /// <summary>
        /// Batch size shared by DeletePrevCertData and FindAllByCertificates: 100 rows for a local
        /// connection, 500 otherwise. It is read once, when the instance is created.
        /// </summary>
        private readonly int step = (ConfigService.ConnectionType == RBD.Common.Enums.ConnectionType.Local ? 100 : 500);

        /// <summary>
        /// The events start as empty lambdas, so they are never null and can be raised without a
        /// subscriber check.
        /// </summary>
        private EventHandler eventSucces = (a, b) => { };
        public event EventHandler OnSuccess
        {
            add { eventSucces += value; }
            remove { eventSucces -= value; }
        }

        private EventHandler<CustomEventArgs<string>> eventFail = (a, b) => { };
        public event EventHandler<CustomEventArgs<string>> OnFail
        {
            add { eventFail += value; }
            remove { eventFail -= value; }
        }

        private EventHandler<CustomEventArgs<string>> eventMessage = (a, b) => { };
        public event EventHandler<CustomEventArgs<string>> OnMessage
        {
            add { eventMessage += value; }
            remove { eventMessage -= value; }
        }

        public void SendMessage(object sender, string message)
        {
            eventMessage(sender, new CustomEventArgs<string>(message));
        }

        /// <summary>
        /// Takes an object[] whose element 0 is the full list and element 1 is the found list. If
        /// either element is missing or does not cast to ParticipantFbsFIOImportEntity[], nothing
        /// is reported.
        /// </summary>
        private void NotFoundParticipants(object state)
        {
            ParticipantFbsFIOImportEntity[] fsIds = ((object[]) state)[1] as ParticipantFbsFIOImportEntity[];
            ParticipantFbsFIOImportEntity[] entities = ((object[]) state)[0] as ParticipantFbsFIOImportEntity[];
            if (entities != null && fsIds != null)
            {
                // Except compares with the entity's own equality and also drops duplicates, so
                // each unmatched participant is reported once.
                IEnumerable<ParticipantFbsFIOImportEntity> notFsIds = entities.Except(fsIds);
                foreach (var enitity in notFsIds)
                {
                    SendMessage(this,
                                string.Format("Участник {0} {1} {2} с паспортными данными {3} {4} в базе не найден",
                                              enitity.Surname, enitity.Name, enitity.SecondName,
                                              enitity.DocumentSeries, enitity.DocumentNumber));
                }
            }
        }

        /// <summary>
        /// An empty or unreadable file skips the whole database step and moves the bar straight
        /// from 10 to 100.
        /// </summary>
        public void Import(FileInfo file)
        {
            ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(0);
            List<FbsExamCertificates> exams = new List<FbsExamCertificates>();
            HashSet<ParticipantFbsImportEntity> entites = ExtractEntities(file);
                ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(10);
            if (entites.Count > 0)
            {
                var participantEntites = FindAllByCertificates(entites);
                NotFoundParticipants(new object[] {entites.ToArray(), participantEntites});

                foreach (var participant in participantEntites)
                {
                    // Links each database participant to every file row it equals under the
                    // entity's == operator. Each such row becomes a certificate keyed by the
                    // participant's database Id.
                    IEnumerable<ParticipantFbsImportEntity> fbsParti = entites.Where(x => x == participant);
                    if (!fbsParti.Any())
                        continue;
                    foreach (var cert in fbsParti)
                    {
                        exams.Add(cert.CreateCertificate(participant.Id));
                    }
                }
                ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(50);
                // Marks are deleted before their certificates, and certificates are created before
                // their marks. Keeping this order lets marks always refer to existing certificate
                // rows.
                using (TransactionScope scope = new TransactionScope())
                {
                    try
                    {
                        DeletePrevCertData(participantEntites.Select(x => x.Id).Distinct().ToList());
                        ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(65);
                        var marks = new List<FbsExamCertificateMarks>();
                        foreach (FbsExamCertificates cert in exams)
                        {
                            cert.Create();
                            marks.AddRange(cert.ExamCertificateMarks);
                        }
                        ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(80);
                        foreach (var mark in marks)
                        {
                            mark.Create();
                        }
                        SendMessage(this, "Применение транзакции");
                    }
                    catch (Exception err)
                    {
                        Logger.GetLogger().Error(err.Message, err);
                        // Votes rollback and rethrows, so no success message is sent and the bar
                        // stays at 80 or below.
                        scope.VoteRollBack();
                        throw;
                    }
                }
                SendMessage(this,
                            string.Format("Импортировано {0} свидетельств для {1} участников",
                                          exams.Count, participantEntites.Distinct().Count()));
            }
            ProgressBar.ProgressBarChange<FbsDataExchangeDialog>(100);
        }

        /// <summary>
        /// Runs both deletes in slices of step ids. For example, 1,250 ids with step 500 give
        /// ceil(2.5) = 3 passes over the ranges 0–499, 500–999 and 1000–1249. In the last pass the
        /// GetRange count is 1250 - 1000 = 250.
        /// </summary>
        public void DeletePrevCertData(List<Guid> participants)
        {
            for (int i = 0; i < Math.Ceiling((double) participants.Count/step); i++)
            {
                var ids = participants.GetRange(step*i, (i*step + step < participants.Count ? step : participants.Count - i*step));
                // Marks go first because they are found through a subquery on
                // fbs_ExamCertificates. Deleting certificates first would leave no rows to find
                // them by.
                SimpleQuery<object> queryMark = new SimpleQuery<object>(typeof (FbsExamCertificates), QueryLanguage.Sql, @"
					delete FROM fbs_ExamCertificateMarks  WHERE CertificateId IN (SELECT CertificateId FROM fbs_ExamCertificates WHERE ParticipantID in( :pid) )
				");
            	queryMark.SetParameterList("pid", ids);
				queryMark.Execute();
				// Reports the pass number and that pass's slice size, for example "3" and "250" in
				// the last pass above.
				SendMessage(this,String.Format("Заменено старых сертификатов c {0} по {1}", i+1, (i*step + step < participants.Count ? step : participants.Count - i * step)));
            
            	SimpleQuery<object> query = new SimpleQuery<object>(typeof(FbsExamCertificates), QueryLanguage.Sql, @"
					DELETE FROM fbs_ExamCertificates WHERE ParticipantID in (:pid)
				");
				query.SetParameterList("pid", ids);
				query.Execute();
				SendMessage(this, String.Format("Заменено старых оценок c {0} по {1}", i + 1, (i * step + step < participants.Count ? step : participants.Count - i * step)));
            }
        }

        /// <summary>
        /// Finds participants whose document series and number equal those in the file once spaces
        /// are stripped on both sides. The lookup runs inside a stateless session.
        /// </summary>
        public ParticipantFbsFIOImportEntity[] FindAllByCertificates(HashSet<ParticipantFbsImportEntity> entites)
        {
            SendMessage(this, "Получение участников из БД");
            using (new StatelessSessionScope())
            {
                string fsSqlParamRanges = string.Empty;
                int index = 0;
                List<ParticipantFbsFIOImportEntity> result = new List<ParticipantFbsFIOImportEntity>();
                int allEnties = entites.Count;
                var paramsValues = new Dictionary<string, string>();

                foreach (var participant in entites)
                {
                    index++;
                    // Adds one "or ( series and number )" clause per entity. A blank series or
                    // number in the file matches a NULL or empty column, and binds no parameter
                    // for that part.
                    fsSqlParamRanges += string.Format(@"or ( {0} and  {1} ) ", (!string.IsNullOrEmpty(participant.DocumentSeries) ? string.Format("replace( DocumentSeries, ' ', '') = :docseries{0}", index.ToString()) : "( DocumentSeries is null or DocumentSeries = '' )"), (!string.IsNullOrEmpty(participant.DocumentNumber) ? string.Format("replace(DocumentNumber, ' ', '') = :docnum{0}", index.ToString()) : "( DocumentNumber is null or DocumentNumber = '' ) "));
                    // Parameter names carry the running index, such as docseries7 and docnum7, so
                    // they stay unique within a batch.
                    if( !string.IsNullOrEmpty(participant.DocumentSeries)) paramsValues.Add(string.Format("docseries{0}", index.ToString()), participant.DocumentSeries.Replace(" ", ""));
                    if( !string.IsNullOrEmpty(participant.DocumentNumber)) paramsValues.Add(string.Format("docnum{0}", index.ToString()), participant.DocumentNumber.Replace(" ", ""));

                    // Sends a query every step entities and once more at the last one. For 1,050
                    // entities with step 500, queries go out at 500, 1,000 and 1,050.
                    if (index%step == 0 || index == allEnties)
                    {
                            SimpleQuery<ParticipantFbsFIOImportEntity>
                                query = new SimpleQuery<ParticipantFbsFIOImportEntity>(
                                typeof (RbdParticipants), QueryLanguage.Sql, @"select 
                        	    ParticipantID AS Id, Name,  Surname, SecondName, DocumentSeries, DocumentNumber  
                            from rbd_Participants where " + fsSqlParamRanges.Remove(0, 2));
                        // Maps the selected columns onto ParticipantFbsFIOImportEntity properties
                        // by alias, with ParticipantID becoming Id.
                        query.SetResultTransformer(NHibernate.Transform.Transformers.AliasToBean(typeof (ParticipantFbsFIOImportEntity)));
                        paramsValues.ToList().ForEach(x => query.SetParameter(x.Key, x.Value));
                        result.AddRange(query.Execute());
                        // The clause text and parameters are reset after each batch, so every
                        // query carries only its own step entities.
                        fsSqlParamRanges = string.Empty;
                        paramsValues.Clear();
                        SendMessage(this, string.Format("Получено {0} из {1} участников", index,
                                                        allEnties)
                            );
                    }
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Returns the parsed rows with duplicates removed by the set. On a parse failure it logs
        /// and reports the error instead of throwing, and returns whatever the set holds.
        /// </summary>
        private HashSet<ParticipantFbsImportEntity> ExtractEntities(FileSystemInfo file)
        {
            HashSet<ParticipantFbsImportEntity> result = new HashSet<ParticipantFbsImportEntity>();
            try
            {
                SendMessage(this, string.Format("{0} Разбор файла CSV: {1}", DateTime.Now.ToShortTimeString(), file.Name));
                // Reads the file as Windows-1251 with '%' as the separator. The first line is
                // skipped, columns are mapped by the type's column attributes, and lines starting
                // with "Комментарий:" are treated as comments.
                var entities = new CsvContext().Read<ParticipantFbsImportEntity>(file.FullName,
                                                                                 new CsvFileDescription
                                                                                     {
                                                                                     	TextEncoding = Encoding.GetEncoding(1251),
                                                                                     	SeparatorChar = '%',
                                                                                     	CommentString = "Комментарий:",
                                                                                     	EnforceCsvColumnAttribute = true,
                                                                                     	FirstLineHasColumnNames = false,
                                                                                     	SkipFirstLine = true
                                                                                     });
                var enitesNotNull = entities.Where(x => x != null);


                // The read is lazy, so parsing happens during UnionWith inside the try, which is
                // where parse errors are raised and caught.
                result.UnionWith(enitesNotNull ?? new List<ParticipantFbsImportEntity>());

            }
            catch (AggregatedException err)
            {
                Logger.GetLogger().Error(err.Message, err);
                SendMessage(this,"Некотороые импортируемые в систему данные сформированы некорректно и не будут обработаны. Сведения: "+err.Message);
            }
            catch (Exception err)
            {
                Logger.GetLogger().Error(err.Message, err);
                SendMessage(this,err.Message);
            }
            return result;
        }
    }
}
