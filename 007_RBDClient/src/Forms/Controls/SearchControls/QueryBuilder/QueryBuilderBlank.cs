/*
 * Builds the SQL text for a search over answer-sheet complects. The constructor fixes a base
 * SELECT joining complects to their sheets, participants, schools and governments. ToString then
 * appends the base class's Joins and Params and fixed filters that keep only rows whose
 * participant, school and government have DeleteType 0.
 */
namespace RBD.Client.Forms.Controls.SearchControls.QueryBuilder
{
    public class QueryBuilderBlank : QueryBuilder
    {
        public QueryBuilderBlank(string mainAlias)
            : base(mainAlias)
        {
            // mainAlias is formatted into every reference to the complect table. Each sheet join
            // also matches on region, and c1 uses SheetFK_C when it is not null and ExchangedID
            // otherwise.
            this.BaseQuery = string.Format(@"SELECT {0}.ComplectID as X1,
                                {0}.TestTypeCode as X5
                        FROM res_Complects {0}
                        JOIN res_HumanTests h ON h.HumanTestID = {0}.ComplectID and h.region = {0}.region
                        JOIN sht_Sheets_R r ON {0}.SheetFK_R = r.SheetID and r.REGION = {0}.region
                        LEFT JOIN sht_Sheets_AB ab ON ab.SheetID = {0}.SheetFK_AB and ab.REGION = {0}.region
                        LEFT JOIN sht_Sheets_C c1 ON c1.SheetID = COALESCE({0}.SheetFK_C, {0}.ExchangedID) and c1.REGION = {0}.region
                        LEFT JOIN sht_Sheets_C c2 ON {0}.ExchangedID IS NOT NULL 
                                                                    AND c2.DeleteType = 3 
                                                                    and c2.Barcode = {0}.Barcode_C 
                                                                    and c2.region = {0}.region
                        JOIN rbd_Participants p  ON h.ParticipantFK = p.ParticipantID
                        JOIN rbd_Schools school ON school.SchoolID = p.SchoolRegistration
                        JOIN rbd_Governments g ON g.GovernmentID = school.GovernmentID
                        ", mainAlias);
        }

        public override string ToString()
        {
            // Params sits right before p.DeleteType, so a non-empty Params must end with AND to
            // give valid SQL.
            return string.Format(@"{0} {1} WHERE {2} p.DeleteType = 0 AND school.DeleteType = 0 AND g.DeleteType = 0", this.BaseQuery, this.Joins, this.Params);
        }

    }
}
