/*
 * Loads every answer sheet tied to one participant's complects from three sheet tables and adjusts
 * the result for Opus tests. The SQL joins the R, AB and C sheets through complects, human tests
 * and subjects, matching on region and filtering by the bound participant id. Execute runs it
 * through the base query object, relabels Opus C rows, drops Opus AB rows and returns an array.
 */
namespace RBD.Client.Domain.Consolidation.Blanks
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Castle.ActiveRecord.Queries;

    using RBD.Client.Common.Entity;
    using RBD.Client.Domain.QueryObject;
    using RBD.Common.Enums;

    public class SheetCompectByParticipantIdQuery : QueryObjectBase<SheetComlpectEntity>
    {
        #region Constructors

        public SheetCompectByParticipantIdQuery(Guid participantId)
        {
            ParticipantId = participantId;
        }

        #endregion

        #region Methods

        protected override string GetQuery()
        {
            // The literal SheetType values 0, 1 and 2 record which table each row came from. The C
            // branch also matches sheets through ExchangedID, or, when the complect has an
            // exchange, a C sheet with DeleteType 3 and the same barcode, so one complect can
            // produce several C rows. The final ORDER BY ComplectID sorts the whole union.
            return @"                
                SELECT 0 as SheetType, 
                    r.SheetID, 
                    r.SubjectCode, 
                    subj.SubjectName, 
                    r.ExamDate, 
                    r.Barcode, 
                    r.VariantCode, 
                    cp.ComplectID,
                    cp.TestTypeCode
                FROM sht_Sheets_R r 
                JOIN res_Complects cp ON cp.SheetFK_R = r.SheetID AND cp.REGION = r.region
                JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID and h.region = cp.region
                JOIN dat_Subjects subj ON r.SubjectCode = subj.SubjectCode
                WHERE h.ParticipantFK = :ParticipantId

                UNION ALL

                SELECT 1 as SheetType, 
	                ab.SheetID,  
	                ab.SubjectCode, 
	                subj.SubjectName, 
	                ab.ExamDate, 
	                ab.Barcode, 
	                ab.VariantCode, 
	                cp.ComplectID,
                    cp.TestTypeCode
                FROM sht_Sheets_AB ab
                JOIN res_Complects cp ON cp.SheetFK_AB = ab.SheetID AND cp.REGION = ab.region
                JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID and h.region = cp.region
                JOIN dat_Subjects subj ON ab.SubjectCode = subj.SubjectCode
                WHERE h.ParticipantFK = :ParticipantId

                UNION ALL

                SELECT 2 as SheetType, 
	                c.SheetID, 
	                c.SubjectCode, 
	                subj.SubjectName, 
	                c.ExamDate, 
	                c.Barcode, 
	                c.VariantCode, 
	                cp.ComplectID,
                    cp.TestTypeCode
                FROM sht_Sheets_C c
                JOIN res_Complects cp ON cp.REGION = c.region AND (cp.SheetFK_C = c.SheetID or cp.ExchangedID = c.SheetID or (cp.ExchangedID IS NOT NULL AND
	                c.DeleteType = 3 AND cp.Barcode_C = c.Barcode))
                JOIN res_HumanTests h ON h.HumanTestID = cp.ComplectID and h.region = cp.region
                JOIN dat_Subjects subj ON c.SubjectCode = subj.SubjectCode
                WHERE h.ParticipantFK = :ParticipantId

                ORDER BY ComplectID";
        }

        protected override SheetComlpectEntity[] Execute(SimpleQuery<SheetComlpectEntity> query)
        {
            // The base result is copied into a list so that rows can be relabelled and removed in
            // place. Both filters check TestTypeCode together with SheetType, so rows from other
            // test types pass through unchanged.
            List<SheetComlpectEntity> res = base.Execute(query).ToList();
           
            //Для ОПУС номера С сопрягаем с РО
            res.Where(x => x.SheetType == SheetComplectType.SheetC && x.TestTypeCode == TestTypeCode.Opus).Do(x => x.SheetType = SheetComplectType.SheetOpus);

            //номера РО ОПУС не выдаем
            res.RemoveAll(x => x.TestTypeCode == TestTypeCode.Opus && x.SheetType == SheetComplectType.SheetAB);

            // The returned rows keep the ComplectID order from the query, because the list steps
            // change or remove rows without sorting them.
            return res.ToArray();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The Parameter attribute binds this value to :ParticipantId, which all three branches of
        /// the union use.
        /// </summary>
        [Parameter]
        public Guid ParticipantId { get; set; }

        [Parameter]
        public TestTypeCode OpusTestTypeCode
        {
            get { return TestTypeCode.Opus; }
        }

        #endregion
    }
}
