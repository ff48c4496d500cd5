using System;
using TORNETOR.Client.Dto.Interfaces;

namespace RBD.Client.Services.Import.Bulk.Linker
{
    /// <summary>
    /// A record the bulk load left out: the DTO, whether it was broken (bad format, a duplicate, a
    /// reference the load does not know) or excluded (a reference to an object kept out), and why.
    /// </summary>
    public class BrokenDto
    {
        public enum ExcludeTypeEnum
        {
            Broken,
            Excluded
        }

        public BrokenDto(DtoBase dto, ExcludeTypeEnum excludeType, string message, params object[] messageArgs)
        {
            Dto = dto;
            ExcludeType = excludeType;
            Message = messageArgs != null && messageArgs.Length > 0 ? string.Format(message, messageArgs) : message;
        }

        public DtoBase Dto { get; private set; }

        public ExcludeTypeEnum ExcludeType { get; private set; }

        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("{0} ({1}): {2}", Dto != null ? Dto.GetType().Name : string.Empty,
                                 Dto != null ? Dto.DtoID.ToString() : string.Empty, Message);
        }
    }
}
