/*
 * Asks the model whether a shared hair material id is referred to by any transferable, checking it
 * against every current transferable key, and returns the negation of that answer.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.Query
{
    /// <summary>
    ///     指定した共有ヘアマテリアルをどの被転写物にも使っていないかを示す
    /// </summary>
    public sealed class GetIsMaterialDeletableQuery : ISyncQuery<bool>
    {
        private readonly SharedHairMaterialPath _materialPath;

        public GetIsMaterialDeletableQuery(SharedHairMaterialPath materialPath)
        {
            _materialPath = materialPath;
        }

        public bool Execute(Model model)
        {
            return !model.HairMaterialReferredByTransferables(
                _materialPath.SharedHairMaterialId,
                model.Transferables.Keys);
        }
    }
}
