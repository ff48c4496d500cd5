using System;

namespace RBD.Client.Common.Entity
{
    /// <summary>
    /// Идентификатор объекта в пакете обмена: выгружается ли объект и принадлежит ли он
    /// отправителю. Равенство — по DtoId.
    /// </summary>
    [Serializable]
    public class IdentityItem : IEquatable<IdentityItem>
    {
        public Guid DtoId { get; set; }

        public bool IsExportable { get; set; }

        public bool IsMine { get; set; }

        public bool Equals(IdentityItem other)
        {
            return other != null && other.DtoId == DtoId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IdentityItem);
        }

        public override int GetHashCode()
        {
            return DtoId.GetHashCode();
        }
    }
}
