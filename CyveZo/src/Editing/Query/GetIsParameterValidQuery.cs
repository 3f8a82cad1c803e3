/*
 * Decides whether an editable parameter path still points at an element of a transferable group. A
 * missing group gives false. Direct paths for blend shapes, bones, bools, colors, floats and
 * images only need their key among the group's editable elements. Template-member paths need their
 * template entry to exist and be of Template type, and their own key must then be among that
 * template's contents. A bare template path is valid when its entry exists and is a template, and
 * any other path type is invalid.
 */
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsParameterValidQuery : ISyncQuery<bool>
    {
        private readonly string _transferableGroupId;
        /// <summary>
        /// Typed as the general IPath so that one query serves every path kind; the concrete
        /// runtime type selects the check below.
        /// </summary>
        private readonly IPath _elementKey;

        public GetIsParameterValidQuery(string transferableGroupId, IPath elementKey)
        {
            _transferableGroupId = transferableGroupId;
            _elementKey = elementKey;
        }

        public bool Execute(Model model)
        {
            // An unknown group id gives false here rather than an exception.
            if (!model.TransferableGroups.TryGetValue(_transferableGroupId, out TransferableGroup transferableGroup))
            {
                return false;
            }

            switch (_elementKey)
            {
                // The six direct path kinds check only whether the key is present. The stored
                // element's type is not compared with the path's kind, so a FloatPath whose key
                // holds a color element still counts as valid.
                case BlendShapeTransformPath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                case BoneTransformPath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                case BoolPath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                case ColorPath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                case FloatPath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                case ImagePath path:
                {
                    return transferableGroup.EditableElements.ContainsKey(path.Key);
                }
                // Two-level lookup: templatePath.Value finds the template entry in the group, then
                // editableElementPath.Key must appear in its contents. For example, a
                // TemplateFloatPath whose template id exists but names an Image element gives
                // false at the Type check without reading TemplateElement.
                case TemplateBlendShapeTransformPath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.templatePath.Value,
                        out TransferableGroupEditableElement content))
                    {
                        if (content.Type == TransferableGroupEditableElementType.Template)
                        {
                            return content.TemplateElement.Contents.ContainsKey(path.editableElementPath.Key);
                        }
                    }

                    return false;
                }
                // The bool, color, float and image template-member cases below repeat the same
                // two-level check.
                case TemplateBoolPath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.templatePath.Value,
                        out TransferableGroupEditableElement content))
                    {
                        if (content.Type == TransferableGroupEditableElementType.Template)
                        {
                            return content.TemplateElement.Contents.ContainsKey(path.editableElementPath.Key);
                        }
                    }

                    return false;
                }
                case TemplateColorPath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.templatePath.Value,
                        out TransferableGroupEditableElement content))
                    {
                        if (content.Type == TransferableGroupEditableElementType.Template)
                        {
                            return content.TemplateElement.Contents.ContainsKey(path.editableElementPath.Key);
                        }
                    }

                    return false;
                }
                case TemplateFloatPath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.templatePath.Value,
                        out TransferableGroupEditableElement content))
                    {
                        if (content.Type == TransferableGroupEditableElementType.Template)
                        {
                            return content.TemplateElement.Contents.ContainsKey(path.editableElementPath.Key);
                        }
                    }

                    return false;
                }
                case TemplateImagePath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.templatePath.Value,
                        out TransferableGroupEditableElement content))
                    {
                        if (content.Type == TransferableGroupEditableElementType.Template)
                        {
                            return content.TemplateElement.Contents.ContainsKey(path.editableElementPath.Key);
                        }
                    }

                    return false;
                }
                // A bare template path checks only that the entry exists and is a template; its
                // contents are not examined.
                case TemplatePath path:
                {
                    if (transferableGroup.EditableElements.TryGetValue(path.Value, out TransferableGroupEditableElement content))
                    {
                        return content.Type == TransferableGroupEditableElementType.Template;
                    }
                    return false;
                }
                // Unlisted path kinds fall here and give false, and so does a null key, since null
                // matches no type pattern.
                default:
                {
                    return false;
                }
            }
        }
    }
}
