/*
 * Builds the editing sections for one shared hair material in the model's base collection. First
 * it follows the shared material to its body material. It then reads the main and emission
 * textures, adding a texture entry for each one that has an image override. Next it adds fixed
 * groups: a normal map weight slider, and hair, highlight and outline colors with a legacy
 * sub-group for base and shade. The result always holds two top categories, textures first, then
 * material settings. Their keys pair the material path with a fixed text.
 */
using System.Collections.Generic;
using System.Linq;
using CommonMaterial = CyveZo.Common.SpecificTypes.Material;
using Model = CyveZo.Common.SpecificTypes.Model;
using SharedHairMaterialPath = CyveZo.Common.SpecificTypes.SharedHairMaterialPath;
using SpecificCollection = CyveZo.Common.SpecificTypes.SpecificCollection;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class GetHairMaterialQuery : ISyncQuery<Result>
    {
        private readonly SharedHairMaterialPath _materialPath;

        public GetHairMaterialQuery(SharedHairMaterialPath materialPath)
        {
            _materialPath
                = materialPath;
        }

        public Result Execute(Model model)
        {
            var topCategories = new List<ISection>();

            // The shared material's id selects the entry; its body material id then indexes the
            // common materials.
            var sharedMaterial = model.BaseCollection.Global.HairMaterials[_materialPath.SharedHairMaterialId];
            var bodyMaterialId = sharedMaterial.BodyMaterialId;

            var commonMaterial = model.BaseCollection.Common.Materials[bodyMaterialId];

            var textureProperties = new List<ISection>();

            // Both texture parameters are read by fixed names. The override id found there indexes
            // the common textures to reach the image override.
            var mainTextureParameter = commonMaterial.TextureOverrideParameters["MainTexture"];
            var imageId = model.BaseCollection.Common.Textures[mainTextureParameter.SpecificOverrideId].ImageIdOverride;
            // No image override means no texture entry; the Texture category is still added even
            // if it ends up empty.
            if (imageId != null)
            {
                var texturePaths = GetTexturePathsReferringImage(model.BaseCollection, imageId);

                textureProperties.Add(
                    new Texture(
                        new Common.SpecificTypes.EditableImagePath("Base", imageId),
                        "Common.Editable.MainTexture",
                        texturePaths,
                        null));
            }

            // Handled the same way as the main texture, using the emission map parameter and the
            // highlight label.
            var highlightParameter = commonMaterial.TextureOverrideParameters["EmissionMapTexture"];
            var imageId2 = model.BaseCollection.Common.Textures[highlightParameter.SpecificOverrideId].ImageIdOverride;
            if (imageId2 != null)
            {
                var texturePaths = GetTexturePathsReferringImage(model.BaseCollection, imageId2);

                textureProperties.Add(
                    new Texture(
                        new Common.SpecificTypes.EditableImagePath("Base", imageId2),
                        "Common.Editable.HighlightTexture",
                        texturePaths,
                        null));
            }

            // Keys pair the material path with a fixed text. Two categories of the same material
            // get different keys, while the same material and text always produce equal keys.
            topCategories.Add(
                new TopCategory(
                    new MaterialPathWithKey(_materialPath, "Texture"),
                    "Common.Editable.Texture",
                    textureProperties));

            var materialProperties = new List<ISection>();
            // The normal map weight is placed in a ColorGroup, since MaterialFloat is an IColor.
            // Its range is 0 to 1.
            materialProperties.Add(
                new ColorGroup(
                    "Base",
                    new MaterialPathWithKey(_materialPath, "Floats"),
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.Highlight",
                    new[]
                    {
                        new MaterialFloat(
                            _materialPath,
                            "NormalMapWeight",
                            "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.NormalMapWeight",
                            0.0f,
                            1.0f),
                    }));

            // The hair and highlight colors come from ids stored on the shared material. Outline,
            // base and shade are material color parameters that read their disable flag ids from
            // the body material.
            materialProperties.Add(
                new ColorGroup(
                    "Base",
                    new MaterialPathWithKey(_materialPath, "Colors"),
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ColorConfig",
                    new IColor[]
                    {
                        new BaseColor(
                            sharedMaterial.OverlayColorId,
                            sharedMaterial.OverlayColorDisableFlagId,
                            "Common.Color.HairMain"),
                        new BaseColor(
                            sharedMaterial.EmissionColorId,
                            sharedMaterial.EmissionColorDisableFlagId,
                            "Common.Color.HairHighlight"),
                        GetMaterialColor(
                            _materialPath,
                            commonMaterial,
                            "OutlineColor",
                            "Common.Color.Outline"),
                        new ColorSubGroup(
                            "Common.Editable.LegacyColorChanger",
                            new IColor[]
                            {
                                GetMaterialColor(
                                    _materialPath,
                                    commonMaterial,
                                    "Color",
                                    "Common.Color.Base"),
                                GetMaterialColor(
                                    _materialPath,
                                    commonMaterial,
                                    "ShadeColor",
                                    "Common.Color.Shade"),
                            })
                    }));

            topCategories.Add(
                new TopCategory(
                    new MaterialPathWithKey(_materialPath, "MaterialConfig"),
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.MaterialConfig",
                    materialProperties));

            return new Result(topCategories);
        }

        /// <summary>
        /// Looks up the named color parameter on the material and takes its disable value id. It
        /// pairs that id with the material path and parameter name.
        /// </summary>
        private static MaterialColor GetMaterialColor(
            SharedHairMaterialPath materialPath,
            CommonMaterial material,
            string parameterKey,
            string translationKey)
        {
            var disableFlagId
                = material.ColorOverrideParameters[parameterKey].OverrideWithDisableFlag.DisableValueId;
            return new MaterialColor(materialPath, parameterKey, disableFlagId, translationKey);
        }
        /// <summary>
        /// Lazy query over every common texture. A texture matches if its own image override is the
        /// id or if any modifier refers to the image. A texture matching both ways still yields one
        /// path. Texture materializes the sequence with ToArray.
        /// </summary>
        private static IEnumerable<Common.SpecificTypes.TexturePath> GetTexturePathsReferringImage(
            SpecificCollection collection,
            string imageId)
        {
            return
                from texture in collection.Common.Textures.Values
                where texture.ImageIdOverride == imageId
                    || texture.Modifiers.Any(modifier => modifier.RefersImage(imageId))
                select new Common.SpecificTypes.TexturePath("Base", texture.Id);
        }
    }
}
