/*
 * Builds SQL text fragments so that the same query code works against two database dialects. Every
 * helper reads the MssqlConnection flag from the configuration service, which is resolved from the
 * container on each use. The helper then emits either the MSSQL form or the alternative syntax,
 * for example mod() and bin_and() in place of % and &. Fragments are plain strings that callers
 * splice into larger queries, and arguments are inserted verbatim without quoting.
 */
using System;
using System.Linq;
using RBD.Client.Domain.Extensions;
using RBD.Client.Domain.Queryes;
using RBD.Common.Enums;

namespace RBD.Client.Components
{
    internal static class SqlHelper
    {
        public static int TriggerRaiseException = 50000;
        public static int ViolationInUniqueIndex = 2601;

        public static string NewGuid()
        {
            return ConfigService.MssqlConnection ? "newid()" : "GEN_UUID()";
        }

        public static string Concat
        {
            get { return ConfigService.MssqlConnection ? "+" : "||"; }
        }

        public static string ToShortDate(string fieldName)
        {
            // Under MSSQL, style 112 formats the value as yyyymmdd, and casting it back gives
            // midnight of that day. The other branch rebuilds a date from its year, month and day
            // parts.
            var shortDateFunction = ConfigService.MssqlConnection
                ? @"cast(convert(varchar(10), {0}, 112) as datetime)"
                : @"cast(extract(year from {0}) ||'-' || extract(month from {0}) || '-' || extract(day from {0}) as date)";

            return String.Format(shortDateFunction, fieldName);
        }

        public static string OnlyTrueParticipants(string alias)
        {
            return "1=1";
        }

        public static string OnlyFalseParticipants(string alias)
        {
            return "1=1";
        }

        public static string NotVoiceSubjects(string aliasDatSubjects)
        {
            // For alias "s" this gives "NOT s.SubjectCode IN (...)". A null or empty alias leaves
            // the column unqualified.
            var alias = !string.IsNullOrEmpty(aliasDatSubjects) ? string.Format("{0}.", aliasDatSubjects) : string.Empty;
            var voiceSubjectCodes = DatSubjectsExtensions.VoiceSubjectCodes;
            return string.Format("NOT {0}SubjectCode IN ({1})", alias, 
                string.Join(",", voiceSubjectCodes.Select(x => x.ToString()).ToArray()));
        }

        public static string NotOpusSubjects(string aliasDatSubjects)
        {
            var alias = !string.IsNullOrEmpty(aliasDatSubjects) ? string.Format("{0}.", aliasDatSubjects) : string.Empty;
            // The list comes from the domain's opus subject codes, joined with ", ".
            return string.Format("NOT {0}SubjectCode IN ({1})", alias,
                string.Join(", ", Domain.DatSubjects.GetOpusSubjectCodes().Select(x => x.ToString()).ToArray()));
        }

        public static string OnlyComposing(string aliasDatSubjects)
        {
            var alias = !string.IsNullOrEmpty(aliasDatSubjects) ? string.Format("{0}.", aliasDatSubjects) : string.Empty;
            return string.Format("{0}SubjectCode IN (20)", alias);
        }

        public static string OnlyStatement(string aliasDatSubjects)
        {
            var alias = !string.IsNullOrEmpty(aliasDatSubjects) ? string.Format("{0}.", aliasDatSubjects) : string.Empty;
            return string.Format("{0}SubjectCode IN (21)", alias);
        }

        public static string NotMathBaseSubject(string aliasDatSubjects)
        {
            var alias = !string.IsNullOrEmpty(aliasDatSubjects) ? string.Format("{0}.", aliasDatSubjects) : string.Empty;
            return string.Format("NOT {0}SubjectCode IN (52,22)", alias);
        }

        public static string Mod(string fieldName, int value)
        {
            // For field "x" and value 7, this yields "x % 7" under MSSQL and "mod(x, 7)"
            // otherwise.
            if (ConfigService.MssqlConnection) return string.Format("{0} % {1}", fieldName, value);
            return string.Format("mod({0}, {1})", fieldName, value);
        }

        public static string BitIsSet(string fieldName, int bit)
        {
            // Turns a bit position into its mask. For example, bit 3 gives Math.Pow(2, 3) = 8, so
            // the result is "f & 8 > 0" or "bin_and(f, 8) > 0".
            int number = Convert.ToInt32(Math.Pow(2, bit));
            return FlagIsSet(fieldName, number);
        }

        public static string FlagIsSet(string fieldName, int number)
        {
            if (ConfigService.MssqlConnection) return string.Format("{0} & {1} > 0", fieldName, number);
            return string.Format("bin_and({0}, {1}) > 0", fieldName, number);
        }

        public static string FlagIsSet<T>(string fieldName, T number) where T : struct
        {
            // Convert.ToInt32 lets enum flags pass their underlying integer value.
            return FlagIsSet(fieldName, Convert.ToInt32(number));
        }

        public static string FlagIsSet<T>(string fieldName, T[] number) where T : struct
        {
            // Each element becomes its own test, and the tests are joined with " or " without
            // parentheses. Callers that combine the result with AND therefore need to wrap it. An
            // empty array yields an empty string.
            return string.Join(" or ", number.Select(x => FlagIsSet(fieldName, x)).ToArray());
        }

        public static string FlagIsSet(string fieldName, string value)
        {
            // The value is spliced in as raw SQL, so it can be a column name or an expression
            // rather than a literal.
            if (ConfigService.MssqlConnection) return string.Format("{0} & {1} > 0", fieldName, value);
            return string.Format("bin_and({0}, {1}) > 0", fieldName, value);
        }

        public static string AuditoriumVoiceVolume(string strValStandard, string strValLimit)
        {
            // Produces " standard*n1 + limit*n2 ". Here n1 and n2 are the queue counts for false
            // and true, and both inputs are trimmed first. Null inputs throw at Trim.
            return string.Format(" {0}*{1} + {2}*{3} ", strValStandard.Trim(),
                PreparationAuditoryVolumePolicy.GetVoiceQueueCount(false),
                strValLimit.Trim(),
                PreparationAuditoryVolumePolicy.GetVoiceQueueCount(true));
        }

        public static string BitIsNotSet(string fieldName, int bit)
        {
            // Uses the same power-of-two mask as BitIsSet, but the test is that the masked value
            // equals zero.
            int number = Convert.ToInt32(Math.Pow(2, bit));
            return FlagIsNotSet(fieldName, number);
        }

        public static string FlagIsNotSet<T>(string fieldName, T number) where T : struct
        {
            return FlagIsNotSet(fieldName, Convert.ToInt32(number));
        }

        public static string FlagIsNotSet(string fieldName, int number)
        {
            if (ConfigService.MssqlConnection) return string.Format("{0} & {1} = 0", fieldName, number);
            return string.Format("bin_and({0}, {1}) = 0", fieldName, number);
        }

        public static string FlagIsNotSet(string fieldName, string value)
        {
            if (ConfigService.MssqlConnection) return string.Format("{0} & {1} = 0", fieldName, value);
            return string.Format("bin_and({0}, {1}) = 0", fieldName, value);
        }

        public static string GetTestTypeCodeSqlFilter(TestTypeCode testTypeCode, string alias)
        {
            // Only the essay (Opus) selects its own rows. Any other code selects every type except
            // the essay. The fragment begins with " and ", so it must follow an existing condition.
            return testTypeCode == TestTypeCode.Opus
                ? string.Format(" and {1}.TestTypeCode = {0}", (int)testTypeCode, alias)
                : string.Format(" and {1}.TestTypeCode != {0}", (int)TestTypeCode.Opus, alias);
        }

        private static RBD.Common.Interfaces.IConfigService ConfigService
        {
            // Resolved on every access, so each helper call queries the container again.
            get { return WinsdorContainer.GetContainer.Resolve<RBD.Common.Interfaces.IConfigService>(); }
        }

        public static string ServerDateFunction()
        {
            // The non-MSSQL form is padded with spaces so that it can sit directly next to other
            // tokens.
            return ConfigService.MssqlConnection ? "GetDate()" : " CURRENT_TIMESTAMP ";

        }

        public static string ServerDateQuery()
        {
            // Returns a complete statement, unlike ServerDateFunction. The non-MSSQL dialect needs
            // a FROM clause, so it selects from the single-row system table RDB$DATABASE.
            return ConfigService.MssqlConnection ? "Select GetDate()" : "SELECT CURRENT_TIMESTAMP FROM RDB$DATABASE";
        }
    }
}
