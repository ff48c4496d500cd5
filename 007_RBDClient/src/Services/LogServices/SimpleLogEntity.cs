/*
 * Pairs a log record's type tag with its serialized bytes.
 */
using RBD.Client.Domain;

namespace RBD.Client.Services.LogServices
{
    public class SimpleLogEntity
    {
        public UsrDataType UserDataType { get; set; }
        public byte[] Data { get; set; }
    }
}
