/*
 * Lets the user pick one additional participant search method from the rg_WhatFind radio group. It
 * turns that choice, the shared ExamFilter and the current sub-panel values into a SQL JOIN
 * fragment plus named parameter values. The constructor filters the method list by configuration
 * and key. Changing the selection swaps in a matching sub-control, resolved from WinsdorContainer,
 * that holds the registry type, the subject count and comparison, the date range or the exam
 * format. Joins builds a derived table of matching ParticipantIDs joined to the outer query's
 * alias p and resets ParamsValue; Params then fills ParamsValue with a value for each placeholder
 * that fragment uses. Both getters branch on the same current state, so for each search they must
 * be read in that order with no change in between.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.Data;
using RBD.Client.Common;
using RBD.Client.Components;
using RBD.Client.Services;
using RBD.Client.Forms.Controls.SearchControls.MVP;
using RBD.Client.Forms.Controls.ControlCommon;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Common.Interfaces;
using RBD.Common.Enums;
using RBD.Client.Common.Entity;
using RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems.ParticipantSearchItems;
using DevExpress.XtraEditors;
using RBD.Client.Domain.Extensions;

namespace RBD.Client.Forms.Controls.SearchControls.ParticipantSearchItems
{
    public partial class ParticipantSearchRegistrationControl : DevExpress.XtraEditors.XtraUserControl, ISearch, IExamFilter, ISearchContainer<ParticipantSearchRegistrationControl>
    {
        #region ctor

        /// <summary>
        /// Builds the list of selectable search methods from the AdditionalPartisipantSearchMethods
        /// enum and binds it to rg_WhatFind. Which items appear depends on ConfigService and Key as
        /// read here, at construction, so later configuration changes neither add nor remove items.
        /// </summary>
        public ParticipantSearchRegistrationControl()
        {
            InitializeComponent();

            // The helper is created for its effect on this control; the reference is not kept.
            new ToolTipHelper(this);
            // Starts as an empty dictionary so ParamsValue is not null before the first read of
            // Joins, which replaces it.
            ParamsValue = new Dictionary<string, object>();

            // Sorting by ID fixes the order of the radio group items, whatever order
            // LookupExtensions.ToList yields.
            var searchMethods = LookupExtensions.ToList(typeof(AdditionalPartisipantSearchMethods))
                .OrderBy(x => x.ID).ToList();

            // IDs 7 and 8 are offered only when IsDistribGia9 is true; RemoveAll on an ID that is
            // already absent does nothing.
            if (!ConfigService.IsDistribGia9)
            {
                searchMethods.RemoveAll(x => x.ID == 7);
                searchMethods.RemoveAll(x => x.ID == 8);
            }

            // Methods 4 and 5 need both an VALNOREN key and blocking by date enabled; if either is
            // missing, both are removed.
            if (!Key.IsValnoren || !ConfigService.BlockByDateEnabled)
            {
                searchMethods.RemoveAll(x => x.ID == 5);
                searchMethods.RemoveAll(x => x.ID == 4);
            }
            
            // Binding happens after every removal, so the radio group only ever shows the filtered
            // list.
            rg_WhatFind.Bind(searchMethods);
        }

        #endregion

        #region Binding

        /// <summary>
        /// Привязка данных
        /// </summary>
        public void Bind()
        {
            // Selects value 0, which WhatFind reads as -1, the value named by its
            // DefaultValueControl attribute.
            rg_WhatFind.EditValue = 0;
        }

        /// <summary>
        /// Флаг показывает были ли изменения в форме
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasChange
        {
            // Computed on each read from the current editor values, so it is never stale.
            get { return !this.IsDefaultState(); }
        }

        /// <summary>
        /// Установить форму в начальное состояние
        /// </summary>
        public void ClearForm()
        {
            this.SetDefaultState();
        }       

        /// <summary>
        /// Подзапрос JOIN в запросе SELECT
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Joins
        {
            // Builds one JOIN clause that inner-joins the outer query's rbd_Participants p to a
            // derived table of matching ParticipantIDs, so only participants in that table remain.
            // When the chosen branch appends nothing, the result is an empty string and this
            // control does not narrow the outer query.
            get
            {
                var joinsBuilder = new StringBuilder();
                // A fresh dictionary on each read discards the previous search's values before
                // Params adds the new ones.
                ParamsValue = new Dictionary<string, object>();

                // EditValue is unboxed to the enum. Any value without its own case below falls
                // through default into the registration branch.
                switch ((AdditionalPartisipantSearchMethods)rg_WhatFind.EditValue)
                {
                    // Groups a participant's registrations by exam date and keeps those with more
                    // than one exam on the same date; for example, two exams on one date give
                    // COUNT 2 > 1. Each optional fragment ends in "and", so 1=1 closes the chain
                    // whether or not the wave and exam filters are present. Lock rows whose status
                    // equals :lockStatus are excluded; registrations with no lock row count as
                    // status 0 through COALESCE.
                    case AdditionalPartisipantSearchMethods.SearchWithSomeExamInOneDate:

                        joinsBuilder.Append(string.Format(
                                @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
		                                    JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} 1=1
                                                and COALESCE(l.LockStatusCode, 0) NOT IN (:lockStatus)
		                                    GROUP BY e.ExamDate, p.ParticipantID
		                                    HAVING COUNT(e.ExamDate) > 1
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                        break;

                    case AdditionalPartisipantSearchMethods.SearchByRegistrationOnExams:
                    default:

                        // The NotRegistrationMainSubjects query is tested first and ignores
                        // ExamFilter. It keeps participants who lack any registration with
                        // SubjectCode 1, or lack any with SubjectCode 2 or 22, counting only
                        // registrations whose lock status differs from :lockStatus. The second
                        // condition limits it to the explicit SearchByRegistrationOnExams value,
                        // not other values that reach default.
                        if (RegistryType == ParticipantSearchRegistryType.NotRegistrationMainSubjects 
                            && (AdditionalPartisipantSearchMethods)rg_WhatFind.EditValue == AdditionalPartisipantSearchMethods.SearchByRegistrationOnExams)
                        {
                            // string.Format gets no arguments here, so the SQL text must contain
                            // no braces or the call throws FormatException.
                            joinsBuilder.Append(
                            string.Format(
                                    @"
                                    JOIN
                                    (
                                    SELECT p.ParticipantId 
                                    FROM rbd_Participants p
                                    WHERE NOT EXISTS(SELECT ParticipantID
		                                    FROM rbd_ParticipantsExams pe
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
		                                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
		                                    WHERE e.SubjectCode = 1
                                                and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
			                                    AND pe.ParticipantID = p.ParticipantID)
	                                    OR NOT EXISTS(SELECT ParticipantID
		                                    FROM rbd_ParticipantsExams pe
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
		                                    JOIN dat_Exams e ON e.ExamGlobalID = pe.ExamGlobalID
		                                    WHERE e.SubjectCode IN (2, 22)
                                                and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
			                                    AND pe.ParticipantID = p.ParticipantID)
                                    ) p1 ON p1.ParticipantID = p.ParticipantID 
                                    "));
                        }
                        else if (ExamFilter.Subjects.Length > 0)
                            switch (RegistryType)
                            {
                                // Keeps participants with at least one registration in any
                                // selected subject that passes the wave, exam, Opus and lock
                                // filters.
                                case ParticipantSearchRegistryType.RegistationAnySubject:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
		                                    JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} e.SubjectCode in (:SubjectCode)
                                                and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                                    break;

                                // The filters sit in the LEFT JOIN's ON clause with a leading
                                // "and", so a participant with no matching registration still
                                // yields a row with a NULL e.SubjectCode, which COUNT skips. A
                                // participant is kept when the matched row count is below
                                // :SubjectLength; for example, with three subjects selected,
                                // matches in two give 2 < 3 and the participant is kept, while
                                // matches in all three give 3 and the participant is dropped.
                                // COUNT counts rows, not distinct subjects.
                                case ParticipantSearchRegistryType.NotRegistationAnySubject:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"JOIN
	                                    (
                                            SELECT p1.ParticipantID
                                            FROM rbd_Participants p1
                                            LEFT JOIN rbd_ParticipantsExams pe ON p1.ParticipantID = pe.ParticipantID
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
	                                        LEFT JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID and e.SubjectCode IN (:SubjectCode) {0} {1} {2}
                                                and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
	                                        GROUP BY p1.ParticipantID
	                                        HAVING COUNT(e.SubjectCode) < :SubjectLength
                                        ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? " and e.WaveCode in (:WaveCode) " : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? " and e.ExamGlobalID in (:ExamType) " : ""),
                                            string.Format(" and e.TestTypeCode != {0} ", (int)TestTypeCode.Opus)));

                                    break;

                                // Groups by subject and participant, so it keeps participants who
                                // have more than one registration row in the same selected
                                // subject. Two exams in one subject give COUNT 2 > 1, while one
                                // registration in each of two subjects gives 1 per group and
                                // matches nothing.
                                case ParticipantSearchRegistryType.RegistationAnyMore:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
		                                    JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} e.SubjectCode in (:SubjectCode)
                                                    and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                            GROUP BY e.SubjectCode, p.ParticipantID
                                            HAVING COUNT(e.SubjectCode) > 1
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                                    break;

                                // Keeps participants whose distinct matched subjects number
                                // exactly :SubjectLength, that is, who are registered in every
                                // selected subject. With subjects A and B, SubjectLength is 2: a
                                // participant with A and B has COUNT(DISTINCT) 2 and is kept, one
                                // with only A has 1 and is dropped. Since Params sets
                                // SubjectLength to ExamFilter.Subjects.Length, duplicate entries
                                // in Subjects raise the target above any reachable distinct count.
                                case ParticipantSearchRegistryType.RegistationAllSelectedSubject:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"
                                        JOIN
	                                    (
                                            SELECT p.ParticipantID
                                                FROM rbd_Participants p 
                                                JOIN
                                                (
	                                            SELECT e.SubjectCode, pe.ParticipantID
	                                            from rbd_ParticipantsExams pe
                                                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
	                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
	                                            where {0} {1} {2} e.SubjectCode in (:SubjectCode)
                                                        and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                                )as pe ON pe.ParticipantID = p.ParticipantID
                                                GROUP BY p.ParticipantID
                                                HAVING COUNT(DISTINCT pe.SubjectCode) = :SubjectLength		                                    
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                                    break;

                                // The LEFT OUTER JOIN keeps participants with no matching rows,
                                // and COUNT(DISTINCT) = 0 then keeps exactly those with no
                                // filtered registration in any selected subject.
                                case ParticipantSearchRegistryType.NotRegistationAllSelectedSubject:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
                                                FROM rbd_Participants p 
                                                left outer JOIN
                                                (
	                                            SELECT e.SubjectCode, pe.ParticipantID
	                                            from rbd_ParticipantsExams pe
                                                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
	                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
	                                            where {0} {1} {2} e.SubjectCode in (:SubjectCode)
                                                            and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                                )as pe ON pe.ParticipantID = p.ParticipantID
                                                GROUP BY p.ParticipantID
                                                HAVING COUNT(DISTINCT pe.SubjectCode) = 0
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? "  e.WaveCode in (:WaveCode) and" : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? " e.ExamGlobalID in (:ExamType) and " : ""),
                                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                                    break;

                                // Compares two per-participant counts taken under the same
                                // filters, since the same format arguments fill both derived
                                // tables: allSubjCount over all subjects and neededSubjCount over
                                // the selected ones. Equal counts mean no registration outside the
                                // selection, and equality with :SubjectLength means every selected
                                // subject is covered. With selection A, B: registrations A, B give
                                // 2, 2 against 2 and match; A, B, C give 3 against 2 and fail; A
                                // alone gives 1 against 2 and fails. The first table has no
                                // subject test, so 0 = 0 closes its chain.
                                case ParticipantSearchRegistryType.OnlySelectedSubjectRegistation:

                                    joinsBuilder.Append(
                                        string.Format(
                                            @"
                                        JOIN
	                                    (
                                            SELECT p.ParticipantID
                                                FROM rbd_Participants p 
                                                JOIN
                                                (
                                                    SELECT pe.ParticipantID, COUNT(DISTINCT e.SubjectCode) AS allSubjCount
                                                    from rbd_ParticipantsExams pe
                                                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
                                                    JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
		                                            where {0} {1} {2} 0 = 0
                                                            and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                                    GROUP BY pe.ParticipantID
                                                )as pe ON pe.ParticipantID = p.ParticipantID
                                                JOIN
                                                (
                                                    SELECT pe.ParticipantID, COUNT(DISTINCT e.SubjectCode) AS neededSubjCount
                                                    from rbd_ParticipantsExams pe
                                                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
                                                    JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                                    WHERE {0} {1} {2} e.SubjectCode in (:SubjectCode)
                                                            and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                                    GROUP BY pe.ParticipantID
                                                ) as pe2 ON pe2.ParticipantID = p.ParticipantID
                                                WHERE pe.allSubjCount = pe2.neededSubjCount
	                                                AND pe.allSubjCount = :SubjectLength
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                                    break;
                            }
                        else
                            if (ExamFilter.WaveCode.Length > 0 || ExamFilter.ExamIds.Length > 0)
                            {
                                joinsBuilder.Append(
                                    string.Format(
                                        @"JOIN
								(
									SELECT p.ParticipantID
									FROM rbd_Participants p 
									JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                    left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
									JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
									where {0} {1} {2} COALESCE(l.LockStatusCode, 0) !=  :lockStatus
								) p1 ON p1.ParticipantID = p.ParticipantID ",
                                        (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                                        (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                                        string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                            }
                        break;

                    case AdditionalPartisipantSearchMethods.SearchByCountOfSelectedSubjects:

                        // TotalExamCount picks its SQL form by ExamCount.
                        joinsBuilder.Append(TotalExamCount());
                        break;

                    case AdditionalPartisipantSearchMethods.SearchWithBlockedRegistrations:

                        // Here the lock join is an inner join requiring LockStatusCode =
                        // :lockStatus, which Params sets to LockStatusType.Locked. Only
                        // participants with at least one locked registration among the filtered
                        // exams remain; subject filters are not applied in this branch.
                        joinsBuilder.Append(string.Format(
                                @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
		                                    join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId and l.LockStatusCode = :lockStatus
                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} 1=1		                                    
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                            string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                        break;
                    case AdditionalPartisipantSearchMethods.SearchWithUnblockedRegistrationsInPeriod:

                        // Requires a lock row for the participant object type (:ObjectCode) with
                        // status :lockStatus, which Params sets to Unlocked, and bounds its
                        // UpdateDate, passed through SqlHelper.ToShortDate, by :StartDate and
                        // :EndDate. The StartDate and EndDate getters substitute yesterday and now
                        // when the pickers are empty, so HasValue is true and both bounds are
                        // always emitted.
                        joinsBuilder.Append(string.Format(
                                @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
		                                    join rbd_locks l on pe.ParticipantID = l.objectId 
                                                and l.ObjectTypeCode = :ObjectCode
                                                and l.ExamGlobalId = pe.ExamGlobalId 
                                                and l.LockStatusCode = :lockStatus
                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} {3} {4} {5} 1=1		                                    
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                            (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                            (ExamFilter.ExamIds.Length > 0 ? "e.ExamGlobalID in (:ExamType) and " : ""),
                            (ExamFilter.Subjects.Length > 0 ? "e.SubjectCode in (:SubjectCode) and " : ""),
                             (StartDate.HasValue ? string.Format(" {0} >= :StartDate and ", SqlHelper.ToShortDate("l.UpdateDate")) : ""),
                             (EndDate.HasValue ? string.Format(" {0} <= :EndDate and ", SqlHelper.ToShortDate("l.UpdateDate")) : ""),
                             string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus)));

                        break;

                    // Unlike the other branches, this one requires TestTypeCode to equal 5 rather
                    // than excluding TestTypeCode.Opus.
                    case AdditionalPartisipantSearchMethods.SearchByExamFormatCode:

                        // Matches registrations whose pe.ExamFormatCode equals :ExamFormat. Params
                        // binds :lockStatus to LockStatusType.Locked here, so registrations whose
                        // lock status equals Locked are left out.
                        joinsBuilder.Append(string.Format(
                                @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID		                                    
                                            left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId
                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
                                            where {0} {1} {2} {3} pe.ExamFormatCode = :ExamFormat
                                                and COALESCE(l.LockStatusCode, 0) !=  :lockStatus
	                                    ) p1 ON p1.ParticipantID = p.ParticipantID ",
                                 (ExamFilter.WaveCode.Length > 0 ? " e.WaveCode in (:WaveCode) and " : ""),
                            (ExamFilter.ExamIds.Length > 0 ? " e.ExamGlobalID in (:ExamType) and " : ""),
                            (ExamFilter.Subjects.Length > 0 ? " e.SubjectCode in (:SubjectCode) and " : ""),
                            string.Format("e.TestTypeCode = {0} and ", 5)));

                        break;

                    case AdditionalPartisipantSearchMethods.SearchByInvalidCountOfSelectedSubjects:

                        // Keeps a participant if either test holds. First test: fewer than two
                        // distinct values of SubjectCode mod 50 fall in (1, 2); for example, codes
                        // 1 and 51 both reduce to 1, giving a count of 1 < 2, so the participant
                        // is kept. Second test: no property 7 row with PValue '1', and fewer than
                        // four distinct mapped subjects outside the voice codes and
                        // TestTypeCode.Opus. The CASE keeps 71 and 72 as they are, since mod 50
                        // would turn them into 21 and 22 and merge them with those codes.
                        // SqlHelper.Mod text is concatenated in before string.Format fills {0} and
                        // {1}.
                        joinsBuilder.Append(string.Format(@"JOIN
	                                    (
                                            SELECT p7.ParticipantID
                                            FROM rbd_Participants p7
                                            WHERE (SELECT COUNT(DISTINCT " + SqlHelper.Mod("e.SubjectCode", 50) + @")
	                                            FROM rbd_ParticipantsExams pe
	                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
	                                            WHERE pe.ParticipantID = p7.ParticipantID
		                                            AND " + SqlHelper.Mod("e.SubjectCode", 50) + @" IN (1, 2)) < 2

	                                            OR
	
	                                            (NOT EXISTS(SELECT * 
		                                            FROM rbd_ParticipantProperties pp7 
		                                            WHERE pp7.ParticipantId = p7.ParticipantID 
			                                            AND pp7.Property = 7
			                                            AND pp7.PValue = '1')
		                                            AND 
		                                            (SELECT COUNT(DISTINCT CASE e.SubjectCode WHEN 71 THEN 71 WHEN 72 THEN 72 else " + SqlHelper.Mod("e.SubjectCode", 50) + @" END)
		                                            FROM rbd_ParticipantsExams pe
		                                            JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
		                                            WHERE pe.ParticipantID = p7.ParticipantID
                                                        AND e.TestTypeCode != {1}
			                                            AND e.SubjectCode NOT IN ({0})) < 4)
                                        ) p7 ON p7.ParticipantID = p.ParticipantID ",
                            string.Join(", ", DatSubjectsExtensions.VoiceSubjectCodesQuasi.Select(x => x.ToString()).ToArray()),
                            (int)TestTypeCode.Opus));

                        break;

                    // Uses the same subject-counting rule as the invalid-count check (mod 50, with
                    // 71 and 72 kept apart, voice codes and TestTypeCode.Opus excluded), and
                    // matches when more than 4 distinct subjects remain.
                    case AdditionalPartisipantSearchMethods.SearchByExceedingCountOfSelectedSubjects:

                        // For example, codes 2, 52, 71, 72, 5 and 6, none in
                        // VoiceSubjectCodesQuasi, map to 2, 2, 71, 72, 5 and 6: five distinct
                        // values > 4, so the participant is kept. Like the invalid-count branch,
                        // it reads neither ExamFilter nor the lock table.
                        joinsBuilder.Append(
                            string.Format(@"JOIN
	                                    (
                                            SELECT p8.ParticipantID
                                            FROM rbd_Participants p8
                                            WHERE (SELECT COUNT(DISTINCT CASE e.SubjectCode WHEN 71 THEN 71 WHEN 72 THEN 72 else " + SqlHelper.Mod("e.SubjectCode", 50) + @" END)
		                                        FROM rbd_ParticipantsExams pe
		                                        JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID
		                                        WHERE pe.ParticipantID = p8.ParticipantID
                                                    AND e.TestTypeCode != {1}
			                                        AND e.SubjectCode NOT IN ({0})) > 4
                                        ) p8 ON p8.ParticipantID = p.ParticipantID ",
                            string.Join(", ", DatSubjectsExtensions.VoiceSubjectCodesQuasi.Select(x => x.ToString()).ToArray()),
                            (int)TestTypeCode.Opus));

                        break;
                }

                // Empty when the chosen branch appended nothing, for example a registration search
                // with no subject, wave or exam filter.
                return joinsBuilder.ToString();
            }
        }

        #region private

        /// <summary>
        /// Builds the subject-count join. Placeholder {0} is the SQL comparison operator from
        /// EqualType.GetOperatorValue(), and {1} is the :ExamCount placeholder that Params fills
        /// with ExamCount.
        /// </summary>
        private string TotalExamCount()
        {
            // A positive count uses inner joins, so only participants with at least one filtered
            // registration can match. For ExamCount 0 or below, the outer-join form is used: the
            // wave, exam, subject and Opus filters move into the ON clause with a leading "and",
            // and unmatched participants keep a row whose NULL e.SubjectCode makes COUNT(distinct)
            // 0, so an "=" operator with 0 finds participants with no such registration. A missing
            // lock row becomes 0 through COALESCE, which never equals BlockedByDateValue (1 or
            // -3), so the WHERE keeps those rows.
            if (ExamCount > 0)
                return string.Format(
                    @"JOIN
	                                (
		                                SELECT p.ParticipantID
		                                FROM rbd_Participants p 
		                                JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                        JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID 
                                        left join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId 
                                        where {2} {3} {4} {5} COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                        GROUP BY p.ParticipantID
                                        HAVING COUNT(distinct e.SubjectCode) {0} {1}
	                                ) p32 ON p32.ParticipantID = p.ParticipantID ",
                    EqualType.GetOperatorValue(), ":ExamCount",
                    (ExamFilter.WaveCode.Length > 0 ? "e.WaveCode in (:WaveCode) and " : ""),
                    (ExamFilter.ExamIds.Length > 0 ? " e.ExamGlobalID in (:ExamType) and " : ""),
                    (ExamFilter.Subjects.Length > 0 ? " e.SubjectCode in (:SubjectCode) and " : ""),
                    string.Format("e.TestTypeCode != {0} and ", (int)TestTypeCode.Opus));
            else
                return string.Format(
                    @"JOIN
	                                    (
		                                    SELECT p.ParticipantID
		                                    FROM rbd_Participants p 
		                                    LEFT OUTER JOIN rbd_ParticipantsExams pe ON p.ParticipantID = pe.ParticipantID
                                            left OUTER join rbd_locks l on pe.ParticipantID = l.objectId and l.ExamGlobalId = pe.ExamGlobalId     
                                            LEFT OUTER JOIN dat_Exams e ON pe.ExamGlobalID = e.ExamGlobalID {2} {3} {4} {5}
                                            where COALESCE(l.LockStatusCode, 0) !=  :lockStatus
                                            GROUP BY p.ParticipantID
                                            HAVING COUNT(distinct e.SubjectCode) {0} {1}
	                                    ) p33 ON p33.ParticipantID = p.ParticipantID ",
                    EqualType.GetOperatorValue(), ":ExamCount",
                    (ExamFilter.WaveCode.Length > 0 ? " and e.WaveCode in (:WaveCode) " : ""),
                    (ExamFilter.ExamIds.Length > 0 ? " and e.ExamGlobalID in (:ExamType) " : ""),
                    (ExamFilter.Subjects.Length > 0 ? " and e.SubjectCode in (:SubjectCode)" : ""),
                    string.Format(" and e.TestTypeCode != {0}", (int)TestTypeCode.Opus));
        }

        #endregion

        /// <summary>
        /// Строка запроса SELECT
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Params
        {
            // Fills ParamsValue with one entry per placeholder that Joins emitted for the same
            // selection, keyed without the colon. The returned string is always empty because
            // nothing is appended to paramsBuilder. It relies on Joins having reset ParamsValue
            // first: Dictionary.Add throws ArgumentException on a key already present, so two
            // reads of Params without Joins in between fail.
            get
            {
                var paramsBuilder = new StringBuilder();

                switch ((AdditionalPartisipantSearchMethods)rg_WhatFind.EditValue)
                {
                    case AdditionalPartisipantSearchMethods.SearchWithSomeExamInOneDate:

                        // Only lockStatus and the optional WaveCode and ExamType are needed,
                        // matching that branch's placeholders in Joins.
                        ParamsValue.Add("lockStatus", BlockedByDateValue);

                        if (ExamFilter.WaveCode.Length > 0)
                        {
                            ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                        }
                        if (ExamFilter.ExamIds.Length > 0)
                        {
                            ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                        }
                        break;

                    case AdditionalPartisipantSearchMethods.SearchByRegistrationOnExams:
                    // Values without their own case here, such as
                    // SearchByExceedingCountOfSelectedSubjects, also take this branch.
                    default:

                        // Supplies SubjectCode and lockStatus for the subject-based registration
                        // queries. The NotRegistrationMainSubjects query takes none of these
                        // values and is handled by the next condition.
                        if (ExamFilter.Subjects.Length > 0
                        && RegistryType != ParticipantSearchRegistryType.NotRegistrationMainSubjects)
                        {
                            ParamsValue.Add("SubjectCode", ExamFilter.Subjects);
                            ParamsValue.Add("lockStatus", BlockedByDateValue);

                            if (ExamFilter.WaveCode.Length > 0)
                            {
                                ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                            }
                            if (ExamFilter.ExamIds.Length > 0)
                            {
                                ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                            }

                            // SubjectLength is added only for the three RegistryType values whose
                            // SQL compares against it: NotRegistationAnySubject (below it),
                            // RegistationAllSelectedSubject (equal distinct count) and
                            // OnlySelectedSubjectRegistation (both counts equal). Subjects A, B, C
                            // give SubjectLength 3.
                            if (RegistryType == ParticipantSearchRegistryType.NotRegistationAnySubject ||
                                RegistryType == ParticipantSearchRegistryType.RegistationAllSelectedSubject ||
                                RegistryType == ParticipantSearchRegistryType.OnlySelectedSubjectRegistation)
                            {
                                ParamsValue.Add("SubjectLength", ExamFilter.Subjects.Length);
                            }
                        }
                        else if (ExamFilter.WaveCode.Length > 0 || ExamFilter.ExamIds.Length > 0
                            || (RegistryType == ParticipantSearchRegistryType.NotRegistrationMainSubjects 
                                && (AdditionalPartisipantSearchMethods)rg_WhatFind.EditValue == AdditionalPartisipantSearchMethods.SearchByRegistrationOnExams))
                        {
                            if (ExamFilter.WaveCode.Length > 0 && RegistryType != ParticipantSearchRegistryType.NotRegistrationMainSubjects)
                                ParamsValue.Add("WaveCode", ExamFilter.WaveCode);

                            if (ExamFilter.ExamIds.Length > 0 && RegistryType != ParticipantSearchRegistryType.NotRegistrationMainSubjects)
                                ParamsValue.Add("ExamType", ExamFilter.ExamIds);

                            // Added in both cases covered here, since each of those SQL texts
                            // tests COALESCE(l.LockStatusCode, 0) against :lockStatus.
                            ParamsValue.Add("lockStatus", BlockedByDateValue);
                        }

                        break;

                    case AdditionalPartisipantSearchMethods.SearchByCountOfSelectedSubjects:

                        // Both forms of TotalExamCount test the lock status, so lockStatus is
                        // always needed for this method.
                        ParamsValue.Add("lockStatus", BlockedByDateValue);

                        if (ExamFilter.Subjects.Length > 0)
                        {
                            ParamsValue.Add("SubjectCode", ExamFilter.Subjects);
                        }

                        // Added even when it is 0, because both SQL forms compare against
                        // :ExamCount.
                        ParamsValue.Add("ExamCount", ExamCount);

                        if (ExamFilter.WaveCode.Length > 0)
                        {
                            ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                        }
                        if (ExamFilter.ExamIds.Length > 0)
                        {
                            ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                        }
                        break;

                    case AdditionalPartisipantSearchMethods.SearchWithBlockedRegistrations:

                        // Binds Locked directly rather than BlockedByDateValue, because this
                        // branch's SQL requires l.LockStatusCode to equal the value instead of
                        // excluding it.
                        ParamsValue.Add("lockStatus", LockStatusType.Locked);

                        if (ExamFilter.WaveCode.Length > 0)
                        {
                            ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                        }
                        if (ExamFilter.ExamIds.Length > 0)
                        {
                            ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                        }

                        break;
                    case AdditionalPartisipantSearchMethods.SearchWithUnblockedRegistrationsInPeriod:

                        // Unlocked and the participant object type feed the two equality tests of
                        // the inner lock join.
                        ParamsValue.Add("lockStatus", LockStatusType.Unlocked);
                        ParamsValue.Add("ObjectCode", ObjectTypeCode.Participant);

                        if (ExamFilter.WaveCode.Length > 0)
                        {
                            ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                        }
                        if (ExamFilter.ExamIds.Length > 0)
                        {
                            ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                        }
                        if (ExamFilter.Subjects.Length > 0)
                        {
                            ParamsValue.Add("SubjectCode", ExamFilter.Subjects);
                        }
                        // StartDate and EndDate never return null, so both keys are always added.
                        // .Date drops the time of day, so with empty pickers the range runs from
                        // yesterday's date to today's.
                        if (StartDate.HasValue)
                        {
                            ParamsValue.Add("StartDate", StartDate.Value.Date);
                        }
                        if (EndDate.HasValue)
                        {
                            ParamsValue.Add("EndDate", EndDate.Value.Date);
                        }
                        break;

                    case AdditionalPartisipantSearchMethods.SearchByExamFormatCode:

                        ParamsValue.Add("lockStatus", LockStatusType.Locked);
                        // The value comes from the ExamFormat sub-control through
                        // SelectedExamFormatCode.
                        ParamsValue.Add("ExamFormat", SelectedExamFormatCode);

                        if (ExamFilter.Subjects.Length > 0)
                        {
                            ParamsValue.Add("SubjectCode", ExamFilter.Subjects);
                        }
                        if (ExamFilter.WaveCode.Length > 0)
                        {
                            ParamsValue.Add("WaveCode", ExamFilter.WaveCode);
                        }
                        if (ExamFilter.ExamIds.Length > 0)
                        {
                            ParamsValue.Add("ExamType", ExamFilter.ExamIds);
                        }
                        break;

                    case AdditionalPartisipantSearchMethods.SearchByInvalidCountOfSelectedSubjects:


                        // The invalid-count SQL has no placeholders, so nothing is added.
                        break;
                }


                return paramsBuilder.ToString();
            }
        }

        /// <summary>
        /// Read from ConfigService on every access, so a configuration change takes effect at the
        /// next search. It is never 0, which lets COALESCE(l.LockStatusCode, 0) keep registrations
        /// that have no lock row.
        /// </summary>
        private int BlockedByDateValue { get { return ConfigService.BlockByDateEnabled ? 1 : -3; } }

        /// <summary>
        /// Replaced on each read of Joins and filled by Params. Keys match the SQL placeholder
        /// names without the leading colon, for example "WaveCode" for :WaveCode.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IDictionary<string, object> ParamsValue { get; private set; }

        #endregion       

        #region Events

        /// <summary>
        /// Raised by bt_Close_Click with this control as its argument.
        /// </summary>
        public event Action<ParticipantSearchRegistrationControl> OnClose;

        #endregion

        /// <summary>
        /// Тип сравнения с типами
        /// </summary>
        [DefaultValueControl(SearchEqualType.Eq), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchEqualType EqualType
        {
            // Reads and writes the comparison held by the TotalSubject sub-control; TotalExamCount
            // turns it into the SQL operator through GetOperatorValue.
            get { return TotalSubject.EqualType; }
            set { TotalSubject.EqualType = value; }
        }

        /// <summary>
        /// Количество предметов
        /// </summary>
        [DefaultValueControl(0), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ExamCount
        {
            // A null count on the sub-control reads as 0, which makes TotalExamCount choose its
            // outer-join form.
            get { return TotalSubject.ExamCount ?? 0; }
            set { TotalSubject.ExamCount = value; }
        }
        /// <summary>
        /// Тип регистрационных условий
        /// </summary>
        [Browsable(false), DefaultValueControl(ParticipantSearchRegistryType.RegistationAnySubject), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ParticipantSearchRegistryType RegistryType
        {
            // Returns RegistationAnySubject while the panel is empty; otherwise it reads
            // ItemRegistryExam, whichever sub-control the panel holds, and
            // cb_ExamType_SelectedIndexChanged resets that value on every method change. The
            // setter writes to ItemRegistryExam even when the panel is empty, and the getter then
            // still returns RegistationAnySubject.
            get { return pnContainer.Controls.Count > 0 ? ItemRegistryExam.RegistryType : ParticipantSearchRegistryType.RegistationAnySubject; }
            set { ItemRegistryExam.RegistryType = value; }
        }

        /// <summary>
        /// Сохраняет результат, какие регистрации искать
        /// </summary>
        [Browsable(false), DefaultValueControl(-1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int WhatFind
        {
            // Offsets EditValue by one: EditValue 0, as set by Bind, reads as -1, and setting 2
            // selects EditValue 3. EditValue must hold a boxed int for the cast to succeed.
            get { return (int)rg_WhatFind.EditValue - 1; }
            set { rg_WhatFind.EditValue = value + 1; }
        }

        /// <summary>
        /// Начальная дата периода поиска
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValueControl(null)]
        public DateTime? StartDate
        {
            // Falls back to the current time minus one day when the picker is empty, so it never
            // returns null even though the type is nullable; the setter stores the value as given,
            // null included.
            get { return BetweenDates.StartDate ?? DateTime.Now.AddDays(-1); }
            set { BetweenDates.StartDate = value; }
        }

        /// <summary>
        /// Конечная дата периода поиска
        /// </summary>
        [Browsable(false), DefaultValueControl(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime? EndDate
        {
            // Falls back to the current time when empty; together with StartDate this gives a
            // default window from yesterday to now.
            get { return BetweenDates.EndDate ?? DateTime.Now; }
            set { BetweenDates.EndDate = value; }
        }    

        private void cb_ExamType_KeyUp(object sender, KeyEventArgs e)
        {
            // Key value 46 is Keys.Delete. Pressing it on a ComboBoxEdit sender selects index 0;
            // other sender types are ignored.
            if (e.KeyValue == 46)
            {
                if (sender is DevExpress.XtraEditors.ComboBoxEdit)
                {
                    (sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex = 0;
                }
            }
        }

     
        /// <summary>
        /// Формат экзамена
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValueControl(ExamFormatCode.NoProctorNoVoice)]
        public ExamFormatCode SelectedExamFormatCode
        {
            // Held by the ExamFormat sub-control; Params passes it as :ExamFormat, which the SQL
            // compares with pe.ExamFormatCode.
            get { return ExamFormat.Code; }
            set { ExamFormat.Code = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Check()
        {
            // No input is validated here, so every value reaches Joins and Params as entered.
            return true;
        }

        #region Static

        /// <summary>
        /// Each access calls Resolve on WinsdorContainer again; whether the same instance comes
        /// back depends on how the container registers the type. TotalSubject, BetweenDates,
        /// ExamFormat, Key and ConfigService below follow the same pattern.
        /// </summary>
        private static ParticipantSearchItemRegistryExam ItemRegistryExam
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ParticipantSearchItemRegistryExam>();
            }
        }

        private static ParticipantSearchItemTotalSubject TotalSubject
        {
            // Holds the count and comparison used by SearchByCountOfSelectedSubjects.
            get { return WinsdorContainer.GetContainer.Resolve<ParticipantSearchItemTotalSubject>(); }
        }

        private static ParticipantSearchItemBetweenDates BetweenDates
        {
            // Holds the date range used by SearchWithUnblockedRegistrationsInPeriod.
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ParticipantSearchItemBetweenDates>();
            }
        }

        private static ParticipantSearchItemExamFormat ExamFormat
        {
            // Holds the format code used by SearchByExamFormatCode.
            get
            {
                return WinsdorContainer.GetContainer.Resolve<ParticipantSearchItemExamFormat>();
            }
        }

        #endregion 

        #region comboBoxSearchMethods

        /// <summary>
        /// Swaps the option panel to match the chosen method. The panel is cleared and the registry
        /// type reset to RegistationAnySubject before the switch, so an earlier RegistryType choice
        /// does not carry into a new selection.
        /// </summary>
        private void cb_ExamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var editor = sender as DevExpress.XtraEditors.LookUpEdit;

            // Only a LookUpEdit sender is handled; any other sender leaves the panel as it was.
            if (editor == null) return;

            pnContainer.Controls.Clear();

            ItemRegistryExam.RegistryType = ParticipantSearchRegistryType.RegistationAnySubject;
            UserControl control = null; 

            switch ((AdditionalPartisipantSearchMethods)editor.EditValue)
            {
                // This method has no options, so the handler returns with the panel empty. Methods
                // without a case, such as blocked registrations and both subject-count checks,
                // also leave it empty through default.
                case AdditionalPartisipantSearchMethods.SearchWithSomeExamInOneDate: return;
                case AdditionalPartisipantSearchMethods.SearchByRegistrationOnExams: control = ItemRegistryExam; break;
                case AdditionalPartisipantSearchMethods.SearchByCountOfSelectedSubjects: control = TotalSubject; break;
                case AdditionalPartisipantSearchMethods.SearchWithUnblockedRegistrationsInPeriod: control = BetweenDates; break;
                case AdditionalPartisipantSearchMethods.SearchByExamFormatCode: control = ExamFormat; break;
                default: break;

            }

            if (control != null)
            {
                // Dock Fill makes the sub-control take the whole panel, and panelControl1_Paint is
                // hooked to its Paint event.
                control.Dock = DockStyle.Fill;

                control.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControl1_Paint);

                pnContainer.Controls.Add(control);

            }
        }
        /// <summary>
        /// Draws a one-pixel black line at row Size.Height - 1, using this control's Location and
        /// Size rather than the sender's. For example, a 400x120 control at X 0 gets a line from
        /// (0, 119) to (400, 119) on the sub-control's surface.
        /// </summary>
        private void panelControl1_Paint(object sender, PaintEventArgs e)
        {
            Pen dotPen = new Pen(Color.Black);

            e.Graphics.DrawLine(dotPen, this.Location.X,
            this.Size.Height - 1, this.Location.X + this.Size.Width,
           this.Size.Height - 1);
        }

        #endregion

        #region Special functions for participants

        /// <summary>
        /// Joins and Params dereference this object and its WaveCode, ExamIds and Subjects in most
        /// branches, so it and those members must be set before either getter is read.
        /// </summary>
        public ParticipantSearchExamFilter ExamFilter { get; set; }

        private void bt_Close_Click(object sender, EventArgs e)
        {
            // The null check means nothing is raised, and no NullReferenceException occurs, when
            // no handler is attached.
            if (OnClose != null) OnClose(this);
        }

        #region private

        /// <summary>
        /// Only the constructor reads this property, to decide which search methods stay in the
        /// list.
        /// </summary>
        protected static IKeyCode Key
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IKeyCode>();
            }
        }

        /// <summary>
        /// Read by the constructor (IsDistribGia9, BlockByDateEnabled) and by BlockedByDateValue on
        /// every search.
        /// </summary>
        protected static IConfigService ConfigService
        {
            get
            {
                return WinsdorContainer.GetContainer.Resolve<IConfigService>();
            }
        }

        #endregion

        #endregion Special functions for participants
    }
}
