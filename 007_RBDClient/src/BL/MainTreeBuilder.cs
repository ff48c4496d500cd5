/*
 * Builds the data behind the main navigation tree: governments and areas with their school counts,
 * governments and areas with their expert counts, a participant tree of governments and schools,
 * and flat government-then-school lists for certificates, blanks, appeals and answers. Each Get
 * method runs raw SQL through an ActiveRecord SimpleQuery and maps the columns onto entity objects
 * with an NHibernate result transformer, either by alias or by constructor position. Five of the
 * trees are cached in instance fields, where an empty array means not loaded yet. Clear empties
 * all five and then asks the messaging service to refresh the whole tree. The four list methods
 * share GetPartisipantTreeEntitySql, which turns six-column rows into parent and child entries and
 * keeps no cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;
using NHibernate.Transform;
using Castle.ActiveRecord.Queries;
using RBD.Client.Common.Entity;
using RBD.Client.Domain;
using RBD.Client.Domain.Consolidation;
using RBD.Client.Interfaces;

namespace RBD.Client.BL
{
    public class MainTreeBuilder : IMainTreeBuilder
    {
        #region derector tree
        /// <summary>
        /// Cache for GetRegionTree. The empty array doubles as the not-loaded marker, so a query
        /// that returns no rows leaves it empty and the next call queries again.
        /// </summary>
        private RegionTreeEntity[] _regionTreeEntity = new RegionTreeEntity[0];
        public RegionTreeEntity[] GetRegionTree(int region)
        {
            // The stateless session scope is opened before the cache check, so even a cached call
            // opens and disposes a scope.
            using (new StatelessSessionScope())
            {
                // Once filled, the cached array is returned whatever region is passed, until Clear
                // empties it.
                if (_regionTreeEntity.Length > 0)
                    return _regionTreeEntity;

                // The region filter sits in the LEFT JOIN condition rather than in WHERE, so every
                // non-deleted government yields a row even with no schools in the region. In that
                // case its SchoolID is null, and COUNT skips nulls, giving SchoolCount 0. A
                // government with three matching schools yields three inner rows, which GROUP BY
                // folds into one row with SchoolCount 3.
                SimpleQuery<RegionTreeEntity> q = new SimpleQuery<RegionTreeEntity>(typeof(RbdGovernments), QueryLanguage.Sql,
                    @"
				select count(cast(item.SchoolID as varchar(38))) SchoolCount, item.GovernmentID AS GovernmentID, item.GovernmentCode, item.GovernmentName as ToolTipText
				from (
				 SELECT 
				  g.GovernmentID, g.GovernmentCode, s.SchoolID AS SchoolID, g.GovernmentName
				 FROM rbd_Governments g
				 LEFT JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID AND s.DeleteType = 0 and s.REGION = :region
				 WHERE g.DeleteType = 0
				) item
				GROUP BY item.GovernmentID , GovernmentCode, GovernmentName	    
				order by item.GovernmentCode
		   ");

                q.SetParameter("region", region);
                // AliasToBeanConstructor passes the columns by position to the (long, Guid?, int,
                // string) constructor. The SELECT order SchoolCount, GovernmentID, GovernmentCode,
                // ToolTipText must therefore match that signature, and GetConstructor finds it
                // only if RegionTreeEntity declares exactly these parameter types.
                q.SetResultTransformer(Transformers.AliasToBeanConstructor(typeof(RegionTreeEntity).GetConstructor(new[] { typeof(long), typeof(Guid?), typeof(int), typeof(string) })));
                _regionTreeEntity = q.Execute();

                return _regionTreeEntity;
            }
        }
        #endregion

        #region derector tree by ATE

        /// <summary>
        /// Same empty-means-unloaded cache as _regionTreeEntity, used for the tree grouped by area.
        /// </summary>
        private ATETreeEntity[] _regionTreeByATE = new ATETreeEntity[0];
        public ATETreeEntity[] GetRegionTreeByATE(int region)
        {
            using (new StatelessSessionScope())
            {
                if (_regionTreeByATE.Length > 0)
                    return _regionTreeByATE;

                // Here the region filter applies to the areas in WHERE, not to the schools, so any
                // non-deleted school linked by AreaFK is counted. Areas with no such school still
                // appear with SchoolCount 0 because of the LEFT JOIN.
                SimpleQuery<ATETreeEntity> q = new SimpleQuery<ATETreeEntity>(typeof(RbdAreas), QueryLanguage.Sql,
                    @"
				select count(cast(item.SchoolID as varchar(38))) SchoolCount, item.AreaID AS ATEID, item.AreaCode, item.AreaName as ToolTipText
				from (
				 SELECT 
				  a.AreaID, a.AreaCode, s.SchoolID AS SchoolID, a.AreaName
				 FROM rbd_Areas a
				 LEFT JOIN rbd_Schools s ON a.AreaID = s.AreaFK AND s.DeleteType = 0
				 WHERE a.REGION = :region AND a.IsDeleted = 0
				) item
				GROUP BY item.AreaID , AreaCode, AreaName
				order by item.AreaCode
		   ");

                q.SetParameter("region", region);
                // Uses the same constructor signature as the government tree, with the area ID in
                // the Guid? slot and AreaCode in the int slot.
                q.SetResultTransformer(Transformers.AliasToBeanConstructor(typeof(ATETreeEntity).GetConstructor(new[] { typeof(long), typeof(Guid?), typeof(int), typeof(string) })));
                _regionTreeByATE = q.Execute();

                return _regionTreeByATE;
            }
        }
        #endregion

        #region expertTreeByMoyo
        /// <summary>
        /// Cache of expert counts per government. Unlike the school trees, this method and
        /// GetExpertTreeByAte open no StatelessSessionScope of their own.
        /// </summary>
        private ExpertTreeEntity[] _expertTreeByMoyo = new ExpertTreeEntity[0];
        public ExpertTreeEntity[] GetExpertTreeByMoyo(int region)
        {
            if (_expertTreeByMoyo.Length > 0)
                return _expertTreeByMoyo;

            // The first SELECT counts non-deleted experts per government through its schools. The
            // IsDeleted test is in the join, so a government without experts keeps a row with
            // count 0. The UNION adds one extra row for region experts with no school: null ID,
            // the literal code 2000000000 and a fixed name. ORDER BY 2 sorts on the code column,
            // which puts that row after every government with a smaller code. UNION also drops
            // exact duplicate rows.
            SimpleQuery<ExpertTreeEntity> q = new SimpleQuery<ExpertTreeEntity>(typeof(RbdExperts), QueryLanguage.Sql,
    @"
            SELECT g.GovernmentId, g.GovernmentCode, g.GovernmentName, COUNT(e.ExpertCode) AS ExpertCount
            FROM rbd_Governments g
            LEFT JOIN rbd_Schools s ON g.GovernmentID = s.GovernmentID
            LEFT JOIN rbd_Experts e ON s.SchoolID = e.SchoolID
                                    and e.IsDeleted = 0
            WHERE g.DeleteType = 0
                AND g.REGION = :region
            GROUP BY g.GovernmentID, g.GovernmentCode, g.GovernmentName
            union
            SELECT null, 2000000000 , 'БЕЗ МСУ', COUNT(g.ExpertCode) AS ExpertCount
            FROM rbd_Experts g
            WHERE g.IsDeleted = 0
                AND g.REGION = :region
                and g.SchoolID is null
            ORDER BY 2 
		       ");

            q.SetParameter("region", region);
            // AliasToBean sets properties by column alias, so GovernmentId, GovernmentCode,
            // GovernmentName and ExpertCount must match ExpertTreeEntity property names. The
            // second SELECT's unnamed columns take the first SELECT's names.
            q.SetResultTransformer(Transformers.AliasToBean(typeof(ExpertTreeEntity)));
            _expertTreeByMoyo = q.Execute();

            return _expertTreeByMoyo;
        }
        #endregion

        #region expertTreeByAte
        private ExpertAteTreeEntity[] _expertTreeByAte = new ExpertAteTreeEntity[0];
        public ExpertAteTreeEntity[] GetExpertTreeByAte(int region)
        {
            if (_expertTreeByAte.Length > 0)
                return _expertTreeByAte;

            // Mirrors GetExpertTreeByMoyo with areas instead of governments. Experts reached
            // through schools linked by AreaFK are counted per non-deleted area in the region, and
            // a row with null AreaId and code 2000000000 collects region experts with no school.
            // Schools are joined here without a DeleteType check.
            SimpleQuery<ExpertAteTreeEntity> q = new SimpleQuery<ExpertAteTreeEntity>(typeof(RbdExperts), QueryLanguage.Sql,
                @"
            SELECT a.AreaId, a.AreaCode, a.AreaName, COUNT(e.ExpertCode) AS ExpertCount
            FROM rbd_Areas a
            LEFT JOIN rbd_Schools s ON a.AreaID = s.AreaFK
            LEFT JOIN rbd_Experts e ON s.SchoolID = e.SchoolID
                                    and e.IsDeleted = 0
            WHERE a.IsDeleted = 0
                AND a.REGION = :region
            GROUP BY a.AreaID, a.AreaCode, a.AreaName
            union
            SELECT null, 2000000000 as AreaCode ,'Без АТЕ'  , COUNT(e.ExpertCode) AS ExpertCount
            FROM rbd_Experts e
            WHERE e.IsDeleted = 0
                AND e.REGION = :region
                and e.SchoolID is null
            ORDER BY 2
		       ");

            q.SetParameter("region", region);
            // The generic AliasToBean overload maps the aliases AreaId, AreaCode, AreaName and
            // ExpertCount onto ExpertAteTreeEntity properties, just as the typeof form does above.
            q.SetResultTransformer(Transformers.AliasToBean<ExpertAteTreeEntity>());
            _expertTreeByAte = q.Execute();

            return _expertTreeByAte;
        }
        #endregion

        #region common
        /// <summary>
        /// Resets every cached tree to the empty-array marker before notifying listeners. A Get
        /// call made after the notification therefore queries the database again instead of
        /// returning earlier rows.
        /// </summary>
        public void Clear()
        {
            _regionTreeEntity = new RegionTreeEntity[0];
            _regionTreeByATE = new ATETreeEntity[0];
            partisipantsTree = new PartisipantTreeEntity[0];
            _expertTreeByMoyo = new ExpertTreeEntity[0];
            _expertTreeByAte = new ExpertAteTreeEntity[0];
            MessagesService.CallMainTreeUpdateAll();
        }
        /// <summary>
        /// Resolved from WinsdorContainer on each access rather than kept in a field.
        /// </summary>
        static IMessages MessagesService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IMessages>();
            }
        }
        #endregion

        #region partisipant
        /// <summary>
        /// Cached participant tree holding governments and schools in one array.
        /// </summary>
        private PartisipantTreeEntity[] partisipantsTree = new PartisipantTreeEntity[0];
        /// <summary>
        /// Empties only the participant cache and, unlike Clear, sends no update message.
        /// </summary>
        public void ClearPartisipantsTree()
        {
            partisipantsTree = new PartisipantTreeEntity[0];
        }
        static object locker = new object();
        public PartisipantTreeEntity[] GetPartisipantsTree(int region)
        {

            // The cache check runs before the session scope opens. As with the other trees, the
            // region argument is not consulted once the array is filled.
            if (partisipantsTree.Length > 0)
                return partisipantsTree;

            using (new StatelessSessionScope())
            {

                // Top-level entries, one per non-deleted government in the region. ID, Code and
                // ToolTipText are set here, and ItemCount keeps its default until the counts below
                // are matched in.
                SimpleQuery<PartisipantTreeEntity> partisipants = new SimpleQuery<PartisipantTreeEntity>(typeof(RbdGovernments), QueryLanguage.Sql,
    @"
			select g.GovernmentID as ID, g.GovernmentCode as Code, g.GovernmentName as ToolTipText
			FROM rbd_Governments g
			WHERE g.REGION = :region and g.DeleteType = 0");
                partisipants.SetParameter("region", region);
                partisipants.SetResultTransformer(Transformers.AliasToBean(typeof(PartisipantTreeEntity)));


                List<PartisipantTreeEntity> result = partisipants.Execute().ToList();

                // Counts participants per government. The inner query groups by government and
                // participant, emitting one row with the constant 1 per pair, and the outer SUM
                // adds those rows up. A government whose schools hold participants P1, P2 and P3
                // yields three inner rows and X2 = 3. This query takes no region parameter.
                SimpleQuery<Common.Entity.Tuple<Guid, long>> subpartisipants = new SimpleQuery<Common.Entity.Tuple<Guid, long>>(typeof(RbdGovernments), QueryLanguage.Sql,
                    @"select t.GovernmentID as X1, sum(t.ParticipantID) as X2
				from(
				SELECT s.GovernmentID as GovernmentID, 1 AS ParticipantID
						  FROM rbd_Schools s
						  JOIN rbd_Participants p ON s.SchoolID = p.SchoolRegistration
						  WHERE s.DeleteType = 0 AND p.DeleteType = 0  
						  GROUP BY s.GovernmentID , p.ParticipantID
				) t
				group by t.GovernmentID");
                // X1 and X2 are the generic Tuple's property names, so the SQL aliases must stay
                // X1 and X2.
                subpartisipants.SetResultTransformer(Transformers.AliasToBean(typeof(Common.Entity.Tuple<Guid, long>)));

                var subResult = subpartisipants.Execute();

                // For each government, scans the counts for a matching GovernmentID and copies the
                // first match into ItemCount. A government with no participants finds no row and
                // keeps the default. The scan is nested, so its cost grows with governments times
                // count rows.
                result.ForEach(x =>
                {
                    foreach (var item in subResult)
                    {
                        if (item.X1 == x.ID)
                        {
                            x.ItemCount = item.X2;
                            break;
                        }
                    }
                });


                // Child entries, one per non-deleted school of a non-deleted government in the
                // region. Parent is set to the government ID, and ItemCount counts non-deleted
                // participants. The LEFT JOIN keeps schools with no participants, whose null
                // ParticipantID gives a count of 0.
                SimpleQuery<PartisipantTreeEntity> schools = new SimpleQuery<PartisipantTreeEntity>(typeof(RbdGovernments), QueryLanguage.Sql,
    @"
			select count(cast(item.ParticipantID as varchar(38))) as ItemCount, item.SchoolID as ID, item.SchoolCode Code, item.Parent as Parent, item.ToolTipText as ToolTipText
			from(
				SELECT s.SchoolID, SchoolCode , p.ParticipantID AS ParticipantID,
				  g.GovernmentID AS Parent, s.SchoolName AS ToolTipText
				FROM rbd_Schools s
				JOIN rbd_Governments g ON g.GovernmentID = s.GovernmentID
				LEFT JOIN rbd_Participants p ON p.SchoolRegistration = s.SchoolID AND p.DeleteType = 0
				WHERE s.REGION = :region and s.DeleteType = 0 and g.DeleteType = 0 
			) item
			GROUP BY item.SchoolID, item.SchoolCode, item.Parent, item.ToolTipText
			");
                schools.SetParameter("region", region);
                schools.SetResultTransformer(Transformers.AliasToBean(typeof(PartisipantTreeEntity)));
                result.AddRange(schools.Execute());

                // Governments and schools are sorted together by Code into one flat array, so a
                // school need not follow its own government. Schools carry the government ID in
                // Parent.
                partisipantsTree = result.OrderBy(p => p.Code).ToArray();
                return partisipantsTree;
            }
        }
        #endregion

        /// <summary>
        /// Runs a query whose columns are aliased X1 to X6 (government code, ID and name, then
        /// school code, ID and name) and flattens the rows into a parent-then-children list. For
        /// each distinct government ID it adds one government entry built from the first row with
        /// that ID, then one entry per row of that government with Parent set. Rows (G1,S1),
        /// (G1,S2), (G2,S3) give G1, S1, S2, G2, S3. Each government's filter rescans all rows.
        /// </summary>
        private static List<PartisipantTreeEntity> GetPartisipantTreeEntitySql(string qstring)
        {
            // The six-type Tuple receives the columns by alias, so every SQL passed in must use
            // exactly X1 to X6 with the types int, Guid, string, int, Guid, string.
            SimpleQuery<Common.Entity.Tuple<int, Guid, string, int, Guid, string>> subSql = new SimpleQuery<Common.Entity.Tuple<int, Guid, string, int, Guid, string>>(typeof(AcAppeals), QueryLanguage.Sql, qstring);
            subSql.SetResultTransformer(Transformers.AliasToBean(typeof(Common.Entity.Tuple<int, Guid, string, int, Guid, string>)));
            Common.Entity.Tuple<int, Guid, string, int, Guid, string>[] subDescendantResult = subSql.Execute();
            var result = new List<PartisipantTreeEntity>();
            var moyoIds = subDescendantResult.Select(x => x.X2).Distinct();
            foreach (var moyo in moyoIds)
            {
                var moyoOrdered = subDescendantResult.FirstOrDefault(x => x.X2 == moyo);
                if (moyoOrdered != null)
                    result.Add(new PartisipantTreeEntity()
                    {
                        Code = moyoOrdered.X1,
                        ID = moyo,
                        ToolTipText = moyoOrdered.X3
                    });

                foreach (var item in subDescendantResult.Where(x => x.X2 == moyo))
                {
                    result.Add(new PartisipantTreeEntity()
                    {
                        Code = item.X4,
                        ID = item.X5,
                        Parent = moyo,
                        ToolTipText = item.X6
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Lists schools that have at least one participant with a row in the certificate print
        /// table, grouped under their governments. Government DeleteType is not checked here, and
        /// the print table is read with NOLOCK.
        /// </summary>
        public List<PartisipantTreeEntity> GetCerts()
        {
            return GetPartisipantTreeEntitySql(
            @"
				SELECT g.GovernmentCode as X1,
	                g.GovernmentID as X2,
	                g.GovernmentName as X3,
	                sc.SchoolCode as X4,
	                sc.SchoolID as X5,
	                sc.SchoolName as X6
                FROM rbd_Schools sc
                JOIN rbd_Governments g ON sc.GovernmentID = g.GovernmentID
                WHERE sc.DeleteType = 0
	                AND EXISTS(SELECT *
		                FROM rbd_Participants p 
		                JOIN prnf_CertificatePrintMain cm with (nolock) ON cm.ParticipantFK = p.ParticipantID
		                WHERE p.SchoolRegistration = sc.SchoolID)
                order by g.GovernmentCode, sc.SchoolCode
			");
        }

        /// <summary>
        /// onlyOpus picks rows whose test type is the essay (Opus), or all other types when false.
        /// Only an enum integer is formatted into the SQL. This query has no ORDER BY, so the
        /// output order is whatever the database returns.
        /// </summary>
        public List<PartisipantTreeEntity> GetBlanks(bool onlyOpus)
        {
            // The condition is built from the enum's integer value and inserted at {0} inside the
            // EXISTS, so Opus-only and non-Opus calls share the rest of the query. Participants
            // and tests are matched on region as well as on ParticipantFK.
            return GetPartisipantTreeEntitySql(string.Format(
            @"
				SELECT g.GovernmentCode as X1,
	                g.GovernmentID as X2,
	                g.GovernmentName as X3,
	                school.SchoolCode as X4,
	                school.SchoolID as X5,
	                school.SchoolName as X6
                FROM rbd_Schools school 
                JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
                WHERE school.DeleteType = 0
	                AND g.DeleteType = 0
	                AND EXISTS(SELECT *
				                FROM rbd_Participants p
				                JOIN res_HumanTests h ON h.ParticipantFK = p.ParticipantID and h.region = p.region
				                WHERE school.SchoolID = p.SchoolRegistration
					                AND {0})
			"
            , (onlyOpus ? string.Format("h.TestTypeCode = {0}", (int)RBD.Common.Enums.TestTypeCode.Opus) : string.Format("h.TestTypeCode != {0}", (int)RBD.Common.Enums.TestTypeCode.Opus))));
        }

        /// <summary>
        /// Lists schools with at least one participant whose test has an appeal in the same region.
        /// The test and appeal tables are both read with NOLOCK, and rows come ordered by
        /// government code, then school code.
        /// </summary>
        public List<PartisipantTreeEntity> GetAppeals()
        {
            return GetPartisipantTreeEntitySql(
            @"
					SELECT g.GovernmentCode as X1,
	                    g.GovernmentID as X2,
	                    g.GovernmentName as X3,
	                    sc.SchoolCode as X4,
	                    sc.SchoolID as X5,
	                    sc.SchoolName as X6
                    FROM rbd_Schools sc
                    JOIN rbd_Governments g ON sc.GovernmentID = g.GovernmentID
                    WHERE sc.DeleteType = 0
	                    AND EXISTS(SELECT *
		                    FROM rbd_Participants p 
		                    JOIN res_HumanTests h with (nolock) ON h.ParticipantFK = p.ParticipantID
		                    JOIN ac_Appeals a with (nolock) ON a.HumanTestFK = h.HumanTestID AND a.REGION = h.REGION
		                    WHERE p.SchoolRegistration = sc.SchoolID)
                    order by g.GovernmentCode, sc.SchoolCode
			");
        }

        /// <summary>
        /// onlyOpus splits on the essay (Opus) the same way as GetBlanks. Schools appear only if at least
        /// one participant has marks for a test matching that condition.
        /// </summary>
        public List<PartisipantTreeEntity> GetAnswers(bool onlyOpus)
        {
            // Unlike GetBlanks, this query does not filter out deleted governments, and it orders
            // by government code, then school code. The marks join also requires a matching
            // REGION.
            return GetPartisipantTreeEntitySql(string.Format(
            @"
                    SELECT g.GovernmentCode as X1,
	                    g.GovernmentID as X2,
	                    g.GovernmentName as X3,
	                    sc.SchoolCode as X4,
	                    sc.SchoolID as X5,
	                    sc.SchoolName as X6
                    FROM rbd_Schools sc
                    JOIN rbd_Governments g ON sc.GovernmentID = g.GovernmentID
                    WHERE sc.DeleteType = 0
	                    AND EXISTS(SELECT *
		                    FROM rbd_Participants p 
		                    JOIN res_HumanTests h with (nolock) ON h.ParticipantFK = p.ParticipantID
		                    JOIN res_Marks m with (nolock) ON m.HumanTestID = h.HumanTestID AND m.REGION = h.REGION
		                    WHERE p.SchoolRegistration = sc.SchoolID
			                    AND {0})
                    order by g.GovernmentCode, sc.SchoolCode
			", (onlyOpus ? string.Format("h.TestTypeCode = {0}", (int)RBD.Common.Enums.TestTypeCode.Opus) : string.Format("h.TestTypeCode != {0}", (int)RBD.Common.Enums.TestTypeCode.Opus))));
        }
    }
}
