/*
 * Reports whether any image element of a transferable group, held directly or inside a template,
 * refers to an editable image that has been edited. It scans the group's editable elements and
 * builds an editable-image path from each image element's transferable id and image id. It returns
 * true at the first one that is both valid and edited. Other element kinds are skipped, and an
 * element type not listed in the switches throws.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.Editing.Query
{
    public sealed class GetIsTextureInTransferableGroupEditedQuery : ISyncQuery<bool>
    {
        private readonly string _transferableGroupId;
        public GetIsTextureInTransferableGroupEditedQuery(string transferableGroupId)
        {
            _transferableGroupId = transferableGroupId;
        }
        public bool Execute(Model model)
        {
            // The group id is not checked here, so it should be confirmed first, for example with
            // GetIsTransferableGroupValidQuery.
            TransferableGroup transferableGroup = model.TransferableGroups[_transferableGroupId];
            foreach (var editableElement in transferableGroup.EditableElements.Values)
            {
                switch (editableElement.Type)
                {
                    case TransferableGroupEditableElementType.Image:
                    {
                        EditableImagePath path = new EditableImagePath(editableElement.TransferableId, editableElement.ImageElement.ImageId);
                        // GetIsPathValid runs first, and && stops before GetEditableImage is
                        // called on a path that no longer resolves.
                        if(model.GetIsPathValid(path) && model.GetEditableImage(path).IsEdited)
                        {
                            return true;
                        }
                        break;
                    }

                    case TransferableGroupEditableElementType.Template:
                    {
                        foreach (var content in editableElement.TemplateElement.Contents.Values)
                        {
                            switch (content.Type)
                            {
                                case TransferableGroupEditableElementType.Image:
                                {
                                    // A template member's image path uses the template entry's
                                    // TransferableId, since only the entry carries one here.
                                    EditableImagePath path = new EditableImagePath(editableElement.TransferableId, content.ImageElement.ImageId);
                                    if(model.GetIsPathValid(path) && model.GetEditableImage(path).IsEdited)
                                    {
                                        return true;
                                    }
                                    break;
                                }

                                case TransferableGroupEditableElementType.BoneTransform:
                                case TransferableGroupEditableElementType.Color:
                                case TransferableGroupEditableElementType.BlendShapeTransform:
                                case TransferableGroupEditableElementType.Bool:
                                case TransferableGroupEditableElementType.Float:
                                // A template nested in a template is not searched, so only one
                                // level of contents is scanned.
                                case TransferableGroupEditableElementType.Template:
                                    break;

                                // An unlisted type inside a template throws, so any new element
                                // type has to be added to both switches.
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                        break;
                    }

                    case TransferableGroupEditableElementType.BoneTransform:
                    case TransferableGroupEditableElementType.Color:
                    case TransferableGroupEditableElementType.BlendShapeTransform:
                    case TransferableGroupEditableElementType.Bool:
                    case TransferableGroupEditableElementType.Float:
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            return false;
        }
    }
}
