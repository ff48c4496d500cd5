/*
 * Loads and shows the details of one appeal, tab by tab: on view load or tab change it runs only
 * the SQL for the active tab (0 main data, 1 decisions, 2 tasks and variants, 3 appendixes) inside
 * a wait window, then hands the result to the matching view property. Tabs already loaded for the
 * current appeal id are remembered in a set, so switching back does not query again. ReInit clears
 * that set when a different appeal id arrives. Opening an appendix reads its bytes and name,
 * writes them into the temporary image folder and starts the file with the shell. The finalizer
 * empties that folder on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using NHibernate.Transform;
using RBD.Client.Common.Entity;
using RBD.Client.Domain.Consolidation;
using RBD.Client.MVP;
using System.IO;
using RBD.Common.EventArgs;
using RBD.Common.Interfaces;
using RBD.Client.Forms.Controls.ControlCommon;
using Action=System.Action;

namespace RBD.Client.Forms.Controls.MVP
{
    ///<summary>
    /// Презентер панели подробностей апелляции
    ///</summary>
    [ReceivesEvent(Type = typeof(EntityChangeEventArgs<ParticipantAppealMain>), Handler = "ReInit")]
    [ReceivesEvent(Type = typeof(ListEventArgs<ParticipantAppealMain>), Handler = "ReInit")]
    public class ParticipantsAppelDetailPresenter : Presenter<IParticipantApellsDetail, System.Windows.Forms.UserControl>
    {
        /// <summary>
        /// Column aliases must match property names of the result type, because AliasToBean fills
        /// properties by alias; AppealFK is returned under the alias AppealID, so the result
        /// property must carry that name.
        /// </summary>
        const string queryAppendix = @"select AppealAppendixID, AppealFK as AppealID, FileName, AppendixComment as Comment
                from ac_AppealAppendixes where AppealFK=:AppealFK";

        /// <summary>
        /// Task rows for one appeal; the selected column names are also the property names that
        /// AliasToBean sets.
        /// </summary>
        const string queryTasks = @"SELECT AppealTaskID, TaskType, NewValue, OldValue, TaskNumber,AppealFK 
                FROM ac_AppealTasks
                WHERE AppealFK =:AppealFK";

        /// <summary>
        /// Aliases X1 and X2 map the file bytes and the file name onto the two tuple properties
        /// read in View_OnShowAppendix.
        /// </summary>
        const string queryGetFile = @"select FileData as X1, FileName as X2
                from ac_AppealAppendixes where AppealAppendixID=:AppealAppendixID";

        /// <summary>
        /// Inner joins require a human test, subject, participant and school to exist, otherwise no
        /// row comes back and an empty ParticipantAppealMain is shown; left joins keep the row when
        /// the identity, condition or type is missing, leaving those fields null.
        /// </summary>
        const string queryAppealMain = @"SELECT 
                    h.SubjectCode,
                    s.SubjectName,
                    h.ExamDate,
                    school.SchoolCode,
                    h.StationCode,
                    h.AuditoriumCode,
                    p.Surname,
                    p.SecondName,
                    p.Name,
                    p.DocumentSeries,
                    p.DocumentNumber,
                    at.AppealTypeName,
                    ac.AppealConditionName,
                    a.CreateTime,
                    a.DeclinedByCommittee,
                    a.AppealComment,
                    ai.IdentityValue
                FROM ac_Appeals a
                left outer join ac_AppealIdentities ai on ai.AppealID=a.AppealID
                JOIN res_HumanTests h ON h.HumanTestID = a.HumanTestFK
                JOIN dat_Subjects s ON h.SubjectCode = s.SubjectCode
                JOIN rbd_Participants p ON p.ParticipantID = h.ParticipantFK
                JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                LEFT JOIN rbdc_AppealConditions ac ON ac.AppealConditionCode = a.AppealCondition
                                                AND ac.AppealTypeCode = a.AppealType
                LEFT JOIN rbdc_AppealTypes at ON at.AppealTypeCode = a.AppealType
               
                WHERE a.AppealID = :AppealID";

        /// <summary>
        /// X1 receives the new variant code and X2 the old one; when there is no row the caller
        /// substitutes a tuple of two nulls.
        /// </summary>
        const string VariantQuery = @"SELECT NewVariantCode as X1,OldVariantCode as X2
                                                                    FROM ac_AppealVariants
                                                                    WHERE AppealID = :AppealID";
        private Guid appelId;
        public Guid AppelId { get { return appelId; } set { appelId = value; } }
        /// <summary>
        /// Indexes of the tabs already filled for the current AppelId; View_Load skips any tab
        /// found here, and ReInit empties the set when the id changes.
        /// </summary>
        HashSet<int> LoadedPage = new HashSet<int>();
        /// <summary>
        /// Wires the view events; the tab change handler reuses View_Load, which does nothing for
        /// tabs already loaded.
        /// </summary>
        public ParticipantsAppelDetailPresenter(Type form)
            : base(form)
        {
            base.View.Load += new EventHandler(this.View_Load);
            base.View.OnShowAppendix += new EventHandler<CustomEventArgs<Guid>>(View_OnShowAppendix);
            base.View.OnTabChange += new EventHandler(View_OnTabChange);
        }

        private void View_OnTabChange(object sender, EventArgs e)
        {
            View_Load(sender, e);
        }

        /// <summary>
        /// The appeal id is set after the base constructor has subscribed to the view events, so it
        /// must be in place before the view raises Load.
        /// </summary>
        public ParticipantsAppelDetailPresenter(Type newForm, Guid appelId):this(newForm)
        {
            AppelId = appelId;
        }

        private void View_Load(object sender, EventArgs e)
        {
            // The tab is marked before querying, so a second Load or tab change for the same tab
            // returns at once.
            if (LoadedPage.Contains(View.ActiveTab))
                return;
            LoadedPage.Add(View.ActiveTab);
            // These defaults stay in place for the inactive tabs, because only the branch matching
            // ActiveTab below replaces its own value.
            ParticipantAppealAppendixes[] resApendix = new ParticipantAppealAppendixes[0];
            ParticipantAppealTasks[] resAppelTasks = new ParticipantAppealTasks[0];
            AcAppealDecisions appealDecisions = new AcAppealDecisions();
            ParticipantAppealMain appealMain = new ParticipantAppealMain();
            RBD.Client.Common.Entity.Tuple<int?, int?> variants = new RBD.Client.Common.Entity.Tuple<int?, int?>();
            WaitWindow waitWindow = new WaitWindow();
            // The delegate runs the query for the active tab; its results are read after
            // ShowDialog returns, so the switch below depends on the wait window finishing the
            // delegate first.
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh,
                (a, b) =>
                    {
                        if (View.ActiveTab == 3)
                        {
                            var query = new SimpleQuery<ParticipantAppealAppendixes>(typeof(AcAppeals), QueryLanguage.Sql,
                                                                     queryAppendix);
                            query.SetParameter("AppealFK", AppelId);
                            query.SetResultTransformer(Transformers.AliasToBean(typeof (ParticipantAppealAppendixes)));
                            resApendix = query.Execute();
                        }
                        if (View.ActiveTab == 2)
                        {
                            var query = new SimpleQuery<ParticipantAppealTasks>(typeof (AcAppeals), QueryLanguage.Sql,
                                                                                queryTasks);
                            query.SetParameter("AppealFK", AppelId);
                            query.SetResultTransformer(Transformers.AliasToBean(typeof (ParticipantAppealTasks)));
                            resAppelTasks = query.Execute();

                            var scalarQuery = new ScalarQuery<RBD.Client.Common.Entity.Tuple<int?, int?>>(typeof (AcAppeals), QueryLanguage.Sql, VariantQuery);
                            scalarQuery.SetParameter("AppealID", AppelId);
                            scalarQuery.SetResultTransformer(Transformers.AliasToBean(typeof (RBD.Client.Common.Entity.Tuple<int?, int?>)));
                            // A missing variant row yields a tuple of two nulls, so the view never
                            // receives null.
                            variants = scalarQuery.Execute()??new RBD.Client.Common.Entity.Tuple<int?, int?>(null, null);
                        }
                        if(View.ActiveTab==1)
                        {
                            // Decisions are looked up with the appeal id as the key; an absent
                            // record becomes a blank object.
                            appealDecisions = AcAppealDecisions.TryFind(AppelId)??new AcAppealDecisions();
                        }

                        if (View.ActiveTab == 0)
                        {
                            ScalarQuery<ParticipantAppealMain> query = new ScalarQuery<ParticipantAppealMain>(
                                typeof(AcAppeals), QueryLanguage.Sql, queryAppealMain);
                            query.SetParameter("AppealID", AppelId);
                            query.SetResultTransformer(Transformers.AliasToBean(typeof(ParticipantAppealMain)));
                            appealMain = query.Execute() ?? new ParticipantAppealMain();
                        }
                    });
            ShowDialog(waitWindow);
            // Only the property for the tab loaded above is assigned; an ActiveTab outside 0..3
            // loads and sets nothing but is still recorded as loaded.
            switch (View.ActiveTab)
            {
                case 0:
                    View.AppelMain = appealMain;
                    break;
                case 1:
                    View.AppealDecisions = appealDecisions;
                    break;
                case 2:
                    View.AppelTasks = resAppelTasks;
                    View.Variants = variants;
                    break;
                case 3:
                    View.Apendix = resApendix;
                    break;
            }
        }
        /// <summary>
        /// e.Argument carries the appendix id chosen in the view.
        /// </summary>
        private void View_OnShowAppendix(object sender, RBD.Common.EventArgs.CustomEventArgs<System.Guid> e)
        {
            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Add(WaitWindow.CallDelegateMethod.Asynh, (a, b) =>
                                                                                      {
                                                                                          ScalarQuery<RBD.Client.Common.Entity.Tuple<byte[], string>> query = new ScalarQuery<RBD.Client.Common.Entity.Tuple<byte[], string>>(typeof(AcAppeals), QueryLanguage.Sql, queryGetFile);
                                                                                          query.SetParameter("AppealAppendixID", e.Argument);
                                                                                          query.SetResultTransformer(Transformers.AliasToBean(typeof(RBD.Client.Common.Entity.Tuple<byte[], string>)));
                                                                                          RBD.Client.Common.Entity.Tuple<byte[], string> binary = query.Execute();
                                                                                          // The temp folder path is normalised and its
                                                                                          // trailing separators are stripped, so it can be
                                                                                          // compared with the directory of the target file.
                                                                                          var folder = Path.GetFullPath(ServicesPresenter.FolderService.TempImageFolder.FullName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                                                                                          // GetFileName keeps only the last part of the stored
                                                                                          // name; for example, a stored name of 'scan.pdf'
                                                                                          // becomes <temp>\scan.pdf, and a null name resolves
                                                                                          // to the folder itself.
                                                                                          var file = Path.GetFullPath(Path.Combine(folder, Path.GetFileName(binary.X2 ?? string.Empty)));
                                                                                          // The file is written only when its directory is
                                                                                          // exactly the temp folder, compared
                                                                                          // case-insensitively; an empty name fails this test
                                                                                          // and nothing happens.
                                                                                          if (!string.Equals(Path.GetDirectoryName(file), folder, StringComparison.OrdinalIgnoreCase))
                                                                                              return;
                                                                                          File.WriteAllBytes(file, binary.X1);
                                                                                          // Opens the written file with the program the shell
                                                                                          // associates with its extension.
                                                                                          System.Diagnostics.Process.Start(file);
                                                                                      });
            ShowDialog(waitWindow);

        }

        /// <summary>
        /// Handles appeal change and list events; the same id is ignored, while a new one clears
        /// the loaded-tab set and reloads the active tab at once.
        /// </summary>
        public void ReInit(Guid AppealID)
        {
            if (AppelId == AppealID)
                return;
            LoadedPage.Clear();
            AppelId = AppealID;
            View_Load(null, null);
        }
        /// <summary>
        /// Deletes the temporary appendix files on a separate thread when the presenter is
        /// finalized.
        /// </summary>
        ~ParticipantsAppelDetailPresenter()
        {
            Thread t = new Thread(DelFiles);
            t.Start();
        }
        /// <summary>
        /// Each file is deleted on its own and any exception is swallowed, so one locked file does
        /// not stop the others.
        /// </summary>
        static void DelFiles()
        {
            ServicesPresenter.FolderService.TempImageFolder
                .GetFiles()
                .Do(x=>
                        {try{
                            x.Delete();}catch(Exception){}});
        }
    }
}
