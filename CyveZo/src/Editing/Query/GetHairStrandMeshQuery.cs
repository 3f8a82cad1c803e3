/*
 * Hands mesh generation for one hair strand to the model's GenerateHairMesh, passing the stored
 * path through unchanged and returning its result as is.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace CyveZo.Editing.Query
{
    /// <summary>
    ///     髪を配置して生成した法線含む頂点情報を取得する
    /// </summary>
    public sealed class GetHairStrandMeshQuery : ISyncQuery<UnresolvedMesh>
    {
        private readonly IHairStrandPath _hairStrandPath;

        public GetHairStrandMeshQuery(IHairStrandPath hairStrandPath)
        {
            _hairStrandPath = hairStrandPath;
        }

        public UnresolvedMesh Execute(Model model)
        {
            return model.GenerateHairMesh(_hairStrandPath);
        }
    }
}
