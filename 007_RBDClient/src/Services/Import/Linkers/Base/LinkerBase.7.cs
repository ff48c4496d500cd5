using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;

namespace RBD.Client.Services.Import.Linkers.Base
{
    public abstract partial class LinkerBase<TEntity, TEntityDto, TKeyType>
        where TEntity : ImportEntity<TEntityDto>, new()
        where TEntityDto : DtoBase
    {
    }
}
