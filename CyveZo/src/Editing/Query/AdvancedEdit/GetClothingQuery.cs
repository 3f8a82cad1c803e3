/*
 * Builds the advanced-edit sections for one transferable group type. Each template element in the
 * group becomes a ClothingTemplate section. That section holds a texture entry for each main image
 * and, when any qualifying color exists, one legacy color group. Execute walks the group's
 * editable elements once and reads each template's contents twice, first for images and then for
 * colors. It uses the owning transferable to find every texture path that refers to an image.
 * Elements that are not templates produce no section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class GetClothingQuery : ISyncQuery<Result>
    {
        /// <summary>
        /// Resolved to a group id through the model on every Execute call rather than in the
        /// constructor.
        /// </summary>
        private readonly string _transferableGroupType;

        public GetClothingQuery(string transferableGroupType)
        {
            _transferableGroupType = transferableGroupType;
        }

        /// <summary>
        /// Matches the substring anywhere in the key, so a key qualifies as long as it contains
        /// either text somewhere.
        /// </summary>
        private static bool ColorKeyPredicate(string key)
        {
            return key.Contains("MaterialColor") || key.Contains("MaterialShadeColor");
        }
        /// <summary>
        /// Gives base colors rank 1 and shade colors rank 2. "MaterialShadeColor" does not contain
        /// "MaterialColor", so a shade key ranks 2 rather than 1. OrderBy is stable, so keys with
        /// equal rank keep the order in which the contents enumerate.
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
        /// Unlike the filter, this looks for a leading underscore. For "X_MaterialShadeColor" it
        /// picks the shade translation and builds the flag path "X_MaterialShadeColorDisableFlag".
        /// A key with neither underscore form falls back to the base translation. Both paths are
        /// rooted at the template element's key, not the content key.
        /// </summary>
        private static CommonColor CreateColorPath(
            string transferableGroupId,
            string rootElementKey,
            TransferableGroupEditableTemplateContentElement element)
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
                translationKey = "Common.Color.Base";
            }

            var templatePath = new Common.TransferableTypes.Path.TemplatePath(rootElementKey);
            return new CommonColor(
                transferableGroupId,
                new TemplateColorPath(templatePath, new ColorPath(element.Key)),
                new TemplateBoolPath(templatePath, new BoolPath(element.Key + "DisableFlag")),
                translationKey);
        }

        public Result Execute(Model model)
        {
            var sections = new List<ISection>();

            var transferableGroupId = model.GetTransferableGroupIdOfType(_transferableGroupType);

            foreach (var element in model.TransferableGroups[transferableGroupId].EditableElements.Values)
            {
                if (element.Type != TransferableGroupEditableElementType.Template)
                {
                    continue;
                }

                // The transferable named by the element supplies the texture paths that reference
                // each of its images.
                var template = element.TemplateElement;
                var transferableId = element.TransferableId;
                var transferable = model.Transferables[transferableId];

                var children = new List<ISection>();

                foreach (var content in template.Contents.Values)
                {
                    // Only image contents whose key contains "MainImage" become texture entries;
                    // all other contents are skipped here.
                    if (content.Type != TransferableGroupEditableElementType.Image
                    || !content.Key.Contains("MainImage"))
                    {
                        continue;
                    }

                    // Alpha-mask templates get the skin alpha mask label; every other template
                    // type gets the plain texture label.
                    var translationKey
                        = template.Type == TransferableGroupEditableTemplateType.AlphaMask
                        ? "Common.Editable.SkinAlphaMask"
                        : "Common.Editable.Texture";
                    var texturePaths = transferable.GetTexturePathsReferringImage(content.ImageElement.ImageId);

                    children.Add(
                        new Texture(
                            new EditableImagePath(transferableId, content.ImageElement.ImageId),
                            translationKey,
                            texturePaths,
                            null));
                }

                // Filters, ranks and converts in one pass; ToArray makes the result final, so the
                // length check below counts exactly what will be added.
                var colors = template.Contents.Values
                    .Where(content => content.Type == TransferableGroupEditableElementType.Color
                    && ColorKeyPredicate(content.Key))
                    .OrderBy(content => ColorKeyOrderBy(content.Key))
                    .Select(content => CreateColorPath(transferableGroupId, element.Key, content))
                    .ToArray();

                // A template with no qualifying colors gets no color group. Its ClothingTemplate
                // is still added below, even when children ends up empty.
                if (colors.Length > 0)
                {
                    children.Add(
                        new ColorGroup(
                            transferableId,
                            transferableId,
                            "Common.Editable.LegacyColorChanger",
                            colors));
                }

                // One section per template element, in the order the group's editable elements
                // enumerate.
                sections.Add(new ClothingTemplate(transferableGroupId, transferableId, children, template.Type));
            }

            return new Result(sections);
        }
    }
}
