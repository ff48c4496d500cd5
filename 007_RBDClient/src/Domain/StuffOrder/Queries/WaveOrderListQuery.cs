/*
 * Builds a SQL report of wave orders (rows of scp_WaveQueries) joined to their wave and region
 * names. Each row also gets participant registration and appointment counts for the Ege test type,
 * and pack totals from the same wave's other non-rejected orders. BeforeGetQuery uses SetStrParam
 * to choose which filter clauses go into the {0} {1} {2} placeholders, based on which properties
 * are set. The [Parameter] properties supply the values bound to the names prefixed with a colon
 * in the SQL.
 */
namespace RBD.Client.Domain.StuffOrder.Queries
{
    using System;
    using System.Linq;
    using RBD.Common.Enums;
    using RBD.Client.Domain.QueryObject;
    using RBD.Client.Domain.StuffOrder.Entities;

    public class WaveOrderListQuery : ReportBaseQuery<WaveOrderEntity>
    {
        public WaveOrderListQuery()
            : base()
        {
            // An empty array means no status filter, because the status clause needs at least one
            // code.
            this.OrderStatusCodes = new OrderStatusCode[] {};
            this.WaveCode = null;
        }

        public WaveOrderListQuery(Guid orderId)
            : this()
        {
            // Storing the id turns on the single-order filter; its setter is private, so only this
            // constructor sets it.
            this.WaveQueryID = orderId;
        }

        protected override string Query
        {
            get
            {
                // Each Total column sums the wave's other orders and skips rejected ones. Example:
                // a wave has three orders with SecurePacks 2, 5 and 4, and the third is rejected;
                // the first row gets TotalSecurePacks 5. With no matching rows SUM gives NULL, not
                // zero. "where 1=1" lets every optional clause start with "and".
                return @" SELECT WaveQueryID as ID                                                   
                             ,wq.WaveCode
                              ,w.WaveName
                              ,Code as QueryCode
                              ,OrderStatusCode
                              ,OrderTypeCode
                              ,CreateDate
                              ,(
								SELECT COUNT(*)                        
									FROM rbd_ParticipantsExams pe
                                    JOIN rbd_Participants p on p.ParticipantID = pe.ParticipantID
									LEFT JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
									WHERE e.WaveCode = w.WaveCode
                                        AND p.DeleteType = 0
                                        AND e.TestTypeCode = :EgeTestTypeCode
                              ) AS ParticipantRegistrationCount
                              ,(
								SELECT COUNT(*) 
									FROM rbd_ParticipantsExamsOnStation peos
                                    JOIN rbd_ParticipantsExams pe on pe.ParticipantsExamsID = peos.ParticipantsExamsID
                                    JOIN rbd_Participants p on p.ParticipantID = pe.ParticipantID
									LEFT JOIN dat_Exams e ON peos.ExamGlobalID = e.ExamGlobalID
									WHERE e.WaveCode = w.WaveCode
                                        AND p.DeleteType = 0
                                        AND e.TestTypeCode = :EgeTestTypeCode
                              ) AS ParticipantAppointmentCount
                              ,SecurePacks
                              ,SecurePacks1
                              ,ReturnPacks
                              ,r.RegionName
                              ,ConsigneeAdressID
                              ,wq.Comment
                              ,(SELECT SUM(t1.SecurePacks) 
								FROM scp_WaveQueries t1
								WHERE t1.WaveCode = wq.WaveCode AND t1.WaveQueryID != wq.WaveQueryID and t1.OrderStatusCode != :RejectedStatus) AS TotalSecurePacks
                              ,(SELECT SUM(t1.SecurePacks1) 
								FROM scp_WaveQueries t1
								WHERE t1.WaveCode = wq.WaveCode AND t1.WaveQueryID != wq.WaveQueryID and t1.OrderStatusCode != :RejectedStatus) AS TotalSecurePacks1
							  ,(SELECT SUM(t1.ReturnPacks) 
								FROM scp_WaveQueries t1
								WHERE t1.WaveCode = wq.WaveCode AND t1.WaveQueryID != wq.WaveQueryID and t1.OrderStatusCode != :RejectedStatus) AS TotalReturnPacks
                        FROM scp_WaveQueries wq 
                        JOIN dat_Waves w ON wq.WaveCode = w.WaveCode
                        JOIN rbdc_Regions r ON r.REGION = wq.REGION
                        where 1=1 {0} {1} {2}";
            }
        }

        protected override void BeforeGetQuery()
        {
            SetStrParam(0, this.WaveQueryID != null, " and wq.WaveQueryID = :WaveQueryID ");
            SetStrParam(1, this.WaveCode != null, " and wq.WaveCode = :WaveCode ");
            // Checking Any as well as null keeps an empty list out of the IN clause.
            SetStrParam(2, this.OrderStatusCodes != null && this.OrderStatusCodes.Any(), " and wq.OrderStatusCode in (:OrderStatusCodes)");
        }

        [Parameter]
        public Guid? WaveQueryID { get; private set; }

        [Parameter]
        public int? WaveCode { get; set; }

        [Parameter]
        public OrderStatusCode[] OrderStatusCodes { get; set; }

        /// <summary>
        /// A fixed value, so rejected orders are always left out of the pack totals.
        /// </summary>
        [Parameter]
        public OrderStatusCode RejectedStatus
        {
            get { return OrderStatusCode.Rejected; }
        }

        /// <summary>
        /// A fixed value that limits both participant counts to exams of this test type.
        /// </summary>
        [Parameter]
        public TestTypeCode EgeTestTypeCode
        {
            get { return TestTypeCode.Ege; }
        }
    }
}
