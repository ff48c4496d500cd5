/*
 * Record for a file attached to an appeal, tied to it by AppealID.
 */
using System;

namespace RBD.Client.Common.Entity
{
    public class ParticipantAppealAppendixes
    {
        public System.Guid AppealAppendixID { get; set; }
        public System.Guid AppealID { get; set; }
        public string FileName { get; set; }
        public string Comment { get; set; }

    }
}
