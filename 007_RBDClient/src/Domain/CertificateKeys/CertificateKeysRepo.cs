using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Criterion;
using RBD.Client.Extensions;
using TORNETOR.Client.Dto;

namespace RBD.Client.Domain.CertificateKeys
{
    /// <summary>
    /// Stored certificate keys as exchange DTOs.
    /// </summary>
    public static class CertificateKeysRepo
    {
        /// <summary>
        /// The keys with the given ids; an empty id list gives an empty list without a query.
        /// </summary>
        public static List<CertificateKeysDto> FindAllDto(IEnumerable<Guid> ids)
        {
            var keys = ids.Distinct().ToArray();
            if (keys.Length == 0)
                return new List<CertificateKeysDto>();
            return RbdCertificateKeys.FindAll(Restrictions.In("Id", keys)).ToDto().ToList();
        }
    }
}
