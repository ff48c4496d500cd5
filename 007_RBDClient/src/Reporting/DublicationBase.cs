/*
 * Builds SQL expression text around a column name for comparisons. FieldModify upper-cases the
 * column, and both methods can also strip spaces and map Ё to Е. Example: FieldModify("Name",
 * true, true) gives REPLACE(REPLACE(UPPER(Name), ' ', ''), 'Ё', 'Е').
 */
using System.Data.SqlClient;


namespace RBD.Client.Reporting
{
    public class DublicationBase
    {
        protected static string FieldModify(string fieldName, bool withoutWhiteSpaces, bool charMerge)
        {
            string str1 = "UPPER(" + fieldName + ")";
            if (withoutWhiteSpaces)
            {
                str1 = "REPLACE(" + str1 + ", ' ', '')";
            }
            if (charMerge)
            {
                str1 = "REPLACE(" + str1 + ", 'Ё', 'Е')";
            }
            return str1;
        }
        
        protected static string FieldModifyNotCase(string fieldName, bool withoutWhiteSpaces, bool charMerge)
        {
            string str1 = fieldName ;
            if (withoutWhiteSpaces)
            {
                str1 = "REPLACE(" + str1 + ", ' ', '')";
            }
            // This variant does not upper-case first, so only upper-case Ё is mapped.
            if (charMerge)
            {
                str1 = "REPLACE(" + str1 + ", 'Ё', 'Е')";
            }
            return str1;
        }



    }

}
