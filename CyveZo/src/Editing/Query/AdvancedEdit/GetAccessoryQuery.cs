/*
 * Builds one ClothingTemplate for each editable, visible template element in every transferable
 * group of the type given at construction. Execute visits the model's groups of that type and then
 * each group's editable elements. It turns the template's colour contents into CommonColor entries
 * inside colour groups, and its main image contents into Texture sections, always colours first
 * and textures after. Glasses groups get a fixed frame and lens layout keyed by known content
 * names. Every other group uses whatever keys the colour predicates match.
 */
namespace CyveZo.Editing.Query.AdvancedEdit
{
    using System.Collections.Generic;
    using System.Linq;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Common.TransferableTypes;
    using CyveZo.Common.TransferableTypes.Path;

    /// <summary>
    /// 指定されたトランスファラブルグループがアクセサリーである場合に、アクセサリーの情報が取得できるようになっています。
    /// </summary>
    public sealed class GetAccessoryQuery : ISyncQuery<Result>
    {
        /// <summary>
        /// Passed to the model's GetTransferableGroupIdsOfType to choose which groups Execute
        /// visits.
        /// </summary>
        private readonly string _transferableGroupType;

        public GetAccessoryQuery(string transferableGroupType)
        {
            _transferableGroupType = transferableGroupType;
        }

        /// <summary>
        /// Matches overlay colour keys by substring, so any key containing OverlayColor anywhere is
        /// accepted whatever its prefix.
        /// </summary>
        private static bool ColorKeyPredicate(string key)
        {
            return key.Contains("OverlayColor");
        }

        /// <summary>
        /// Matches legacy base and shade colour keys by substring; a key such as
        /// X_MaterialShadeColor does not contain MaterialColor, so the two tests select separate
        /// keys.
        /// </summary>
        private static bool LegacyColorKeyPredicate(string key)
        {
            return key.Contains("MaterialColor") || key.Contains("MaterialShadeColor");
        }

        /// <summary>
        /// Sort rank for OrderBy: base colour 1, shade colour 2, anything else 3. Because OrderBy
        /// is stable, keys of equal rank, such as all overlay colours, keep the order in which the
        /// contents are enumerated.
        /// </summary>
        private static int ColorKeyOrderBy(string key)
        {
            if (key.Contains("MaterialColor"))
            {
                return 1;
            }

            if (key.Contains("MaterialShadeColor"))
            {
                return 2;
            }

            return 3;
        }

        /// <summary>
        /// Builds a CommonColor whose colour path and disable flag path both sit under the template
        /// root element key. For example, Level1Glasses_Frame_MaterialColor gives Common.Color.Base
        /// and a flag key Level1Glasses_Frame_MaterialColorDisableFlag. An overlay key falls
        /// through to Common.Color.Main, as does any key lacking the underscore before
        /// MaterialColor.
        /// </summary>
        private static CommonColor CreateColorPath(string transferableGroupId, string rootElementKey, TransferableGroupEditableTemplateContentElement element)
        {
            string translationKey;
            if (element.Key.Contains("_MaterialColor"))
            {
                translationKey = "Common.Color.Base";
            }
            else if (element.Key.Contains("_MaterialShadeColor"))
            {
                translationKey = "Common.Color.Shade";
            }
            else
            {
                translationKey = "Common.Color.Main";
            }

            var templatePath = new TemplatePath(rootElementKey);
            return new CommonColor(transferableGroupId, new TemplateColorPath(templatePath, new ColorPath(element.Key)), new TemplateBoolPath(templatePath, new BoolPath(element.Key + "DisableFlag")), translationKey);
        }

        public Result Execute(Model model)
        {
            // Collects the templates of all matching groups; it stays empty, giving an empty
            // Result, when no group has the type or no element qualifies.
            List<ISection> clothingTemplates = new List<ISection>();

            foreach (var transferableGroupId in model.GetTransferableGroupIdsOfType(_transferableGroupType))
            {
                var transferableGroup = model.TransferableGroups[transferableGroupId];
                foreach (var element in transferableGroup.EditableElements.Values)
                {
                    if (element.Type != TransferableGroupEditableElementType.Template)
                    {
                        continue;
                    }

                    var transferableId = element.TransferableId;
                    var transferable = model.Transferables[transferableId];
                    // Templates of hidden or non-editable transferables are left out of the result
                    // entirely, not added empty.
                    if (!transferable.IsEditable || !transferable.IsVisible)
                    {
                        continue;
                    }

                    var templateElement = element.TemplateElement;

                    // Color children of template element
                    CommonColor[] legacyColors = templateElement.Contents.Values
                        .Where(content =>
                            content.Type == TransferableGroupEditableElementType.Color
                            && LegacyColorKeyPredicate(content.Key))
                        .OrderBy(content => ColorKeyOrderBy(content.Key))
                        .Select(content => CreateColorPath(transferableGroupId, element.Key, content))
                        .ToArray();
                    // Overlay colours are kept as a mutable IColor list so the legacy sub-group
                    // can be appended to them in the non-glasses branch.
                    List<IColor> overlayColors = templateElement.Contents.Values
                        .Where(content =>
                            content.Type == TransferableGroupEditableElementType.Color
                            && ColorKeyPredicate(content.Key))
                        .OrderBy(content => ColorKeyOrderBy(content.Key))
                        .Select(content => CreateColorPath(transferableGroupId, element.Key, content))
                        .OfType<IColor>()
                        .ToList();

                    // Texture images children of template element
                    List<(string, ISection)> textures = new List<(string, ISection)>();
                    // Only image contents whose keys contain one of the three listed names become
                    // Texture sections. The key is kept beside each one so the glasses branch can
                    // split frame from lens.
                    foreach (var content in templateElement.Contents.Values)
                    {
                        if (content.Type == TransferableGroupEditableElementType.Image)
                        {
                            if (new List<string>()
                                {
                                    "MainImage", "Glasses_Frame_Image", "Glasses_Lens_Image"
                                }
                                .Any(x => content.Key.Contains(x)))
                            {
                                // The texture paths of this transferable that refer to the image
                                // are handed to the Texture together with the editable image path.
                                var referringTexturePaths = transferable.GetTexturePathsReferringImage(content.ImageElement.ImageId);
                                var texture = new Texture(new EditableImagePath(transferableId, content.ImageElement.ImageId), "Common.Editable.Texture", referringTexturePaths, null);
                                textures.Add((content.Key, texture));
                            }
                        }
                    }

                    var childSections = new List<ISection>();

                    // Glasses groups are matched by exact type id and get a fixed order: frame
                    // colour group, frame textures, lens colour group, lens textures. Each colour
                    // group holds the overlay colour followed by a base and shade sub-group, so
                    // all six content keys read below must exist in the template.
                    if (transferableGroup.TypeId == "TransferableGroupType.N00.Level1.Glasses")
                    {
                        // Color for glasses
                        var translationKey = "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ColorConfig";
                        // Split by substring of the content key: Glasses_Frame_Image goes to the
                        // frame and Glasses_Lens_Image to the lens. A MainImage content matches
                        // neither and is not shown for glasses.
                        var frameTextures = textures.Where(x => x.Item1.Contains("Frame")).ToList();
                        var lensTextures = textures.Where(x => x.Item1.Contains("Lens")).ToList();
                        childSections.Add(new ColorGroup(transferableGroupId, "FrameColor-" + transferableId, translationKey, new IColor[]
                        {
                            CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Frame_OverlayColor"]),
                            new ColorSubGroup("Common.Editable.LegacyColorChanger", new IColor[]
                            {
                                CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Frame_MaterialColor"]),
                                CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Frame_MaterialShadeColor"]),
                            })
                        }));
                        if (frameTextures.Count > 0)
                        {
                            childSections.AddRange(frameTextures.Select(frameTexture => frameTexture.Item2));
                        }

                        childSections.Add(new ColorGroup(transferableGroupId, "LensColor-" + transferableId, translationKey, new IColor[]
                        {
                            CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Lens_OverlayColor"]),
                            new ColorSubGroup("Common.Editable.LegacyColorChanger", new IColor[]
                            {
                                CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Lens_MaterialColor"]),
                                CreateColorPath(transferableGroupId, element.Key, templateElement.Contents["Level1Glasses_Lens_MaterialShadeColor"]),
                            })
                        }));
                        if (lensTextures.Count > 0)
                        {
                            childSections.AddRange(lensTextures.Select(lensTexture => lensTexture.Item2));
                        }
                    }
                    else
                    {
                        // Three cases. With overlays, one group lists them and, if legacy colours
                        // exist, ends with a legacy sub-group. With only legacy colours, one group
                        // lists those directly under the legacy translation key. With neither, no
                        // colour group is added.
                        if (overlayColors.Count > 0)
                        {
                            if (legacyColors.Length > 0)
                            {
                                overlayColors.Add(new ColorSubGroup("Common.Editable.LegacyColorChanger", legacyColors));
                            }

                            childSections.Add(new ColorGroup(transferableId, transferableId, "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ColorConfig", overlayColors));
                        }
                        else if (legacyColors.Length > 0)
                        {
                            childSections.Add(new ColorGroup(transferableId, transferableId, "Common.Editable.LegacyColorChanger", legacyColors));
                        }

                        // Textures follow the colour group in the order the contents were
                        // enumerated.
                        if (textures.Count > 0)
                        {
                            childSections.AddRange(textures.Select(texture => texture.Item2));
                        }
                    }

                    clothingTemplates.Add(new ClothingTemplate(transferableGroupId, transferableId, childSections, templateElement.Type));
                }
            }

            return new Result(clothingTemplates);
        }
    }
}
