/*
 * Reports whether either of two textures on a shared hair material's body material has been
 * edited. It follows the chain from hair material to body material, then to the texture override
 * under a fixed key, then to that texture's image override id. It returns true when that image is
 * an editable image marked as edited. The main texture is tested first, then the emission map.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsTextureInHairMaterialEditedQuery : ISyncQuery<bool>
    {
        private readonly SharedHairMaterialPath _sharedHairMaterialPath;
        public GetIsTextureInHairMaterialEditedQuery(SharedHairMaterialPath sharedHairMaterialPath)
        {
            _sharedHairMaterialPath = sharedHairMaterialPath;
        }
        public bool Execute(Model model)
        {
            HairMaterial hairMaterial = model.BaseCollection.Global.HairMaterials[_sharedHairMaterialPath.SharedHairMaterialId];
            Material material = model.BaseCollection.Common.Materials[hairMaterial.BodyMaterialId];
            TextureParameterOverride mainTextureParameterOverride = material.TextureOverrideParameters["MainTexture"];
            string imageIdOverride =
                model.BaseCollection.Common.Textures[mainTextureParameterOverride.SpecificOverrideId].ImageIdOverride;
            // A null override id skips the image lookups, and an image of any type other than
            // EditableImage never counts as edited.
            if (imageIdOverride is not null &&
                model.BaseCollection.Common.Images[imageIdOverride].Type == ImageType.EditableImage &&
                model.BaseCollection.Common.Images[imageIdOverride].EditableImage.IsEdited)
            {
                return true;
            }

            // Reached only when the main texture did not qualify; the emission map then gets the
            // same test.
            TextureParameterOverride emissionMapTextureParameterOverride =
                material.TextureOverrideParameters["EmissionMapTexture"];
            string emissionImageIdOverride =
                model.BaseCollection.Common.Textures[emissionMapTextureParameterOverride.SpecificOverrideId]
                    .ImageIdOverride;
            if (emissionImageIdOverride is not null &&
                model.BaseCollection.Common.Images[emissionImageIdOverride].Type == ImageType.EditableImage &&
                model.BaseCollection.Common.Images[emissionImageIdOverride].EditableImage.IsEdited)
            {
                return true;
            }

            return false;
        }
    }
}
