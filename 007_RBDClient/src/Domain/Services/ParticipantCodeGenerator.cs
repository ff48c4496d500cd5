/*
 * Generates a participant code by joining an 11-character prefix (region, government code, school
 * code) with a five-digit sequence number. Generate builds the prefix, loads every stored code
 * starting with it, reads the number after the first 11 characters and asks GetEmptyCode for the
 * next free one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;

namespace RBD.Client.Domain.Services
{
    public class ParticipantCodeGenerator
    {
        /// <summary>
        /// Largest sequence number; the "00000" format cannot show more digits.
        /// </summary>
        const int MaxNumberParticipant = 99999;
        readonly RbdParticipants _participant;

        public ParticipantCodeGenerator(RbdParticipants participant)
        {
            _participant = participant;
        }

        public string Generate()
        {
            var codePrefix = GetCodePrefix();

            var codes = FindCodesBeginAt(codePrefix);
            var numbers = codes.Select(x => ConvertToInt(x.Substring(11))); // Код участника это [2 рег. + 3 гос. + 6 общ. + 5 регистрац.]
            var code = GetEmptyCode(numbers);

            // For region 1, government code 2 and school code 345 with stored numbers 1, 2 and 7,
            // the result is 0100200034500008.
            return string.Format
                ("{0}{1}",
                     codePrefix,
                     code.ToString("00000"));
        }

        string GetCodePrefix()
        {
            return string.Format("{0}{1}{2}",
                                 _participant.Region.ToString("00"),
                                 _participant.SchoolRegistration.GovernmentCode.ToString("000"),
                                 _participant.SchoolRegistration.SchoolCode.ToString("000000"));
        }

        public static IEnumerable<string> FindCodesBeginAt(string codePrefix)
        {
            SimpleQuery<string> query = new SimpleQuery<string>
                (typeof(RbdParticipants), @"
                select ParticipantCode
				from RbdParticipants
				where ParticipantCode like :codePrefix
			");
            // The trailing % makes LIKE match every code starting with the prefix.
            query.SetParameter("codePrefix", string.Format("{0}%", codePrefix));
            return query.Execute();
        }

        int GetEmptyCode(IEnumerable<int> codes)
        {                  
            // The gap search from 1 runs only once the highest stored number reaches 99999.
            if (!codes.Any())
                return 1;
            int max = codes.Max();
            if (max < MaxNumberParticipant)
                return max + 1;
            for (int code = 1; code < MaxNumberParticipant; code++)
                if (!codes.Contains(code)) // Первый свободный код между 1 и MaxNumberParticipant
                    return code;
            return MaxNumberParticipant;    // все заного, пойдут дубли
        }

        int ConvertToInt(string str)
        {
            int value;
            // An unparsable suffix counts as number 0, so it never blocks 1 or above.
            int.TryParse(str, out value);
            return value;
        }
    }
}
