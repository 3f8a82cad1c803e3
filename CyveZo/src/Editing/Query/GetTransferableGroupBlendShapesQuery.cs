/*
 * Collects the blend shape sliders of one transferable group, each with its current value from the
 * model. Execute scans the group's editable elements. It takes top-level blend shape elements
 * directly and, for template elements, every blend shape content inside the template. The optional
 * transferable id narrows this to one transferable. Each match becomes a BlendShape with its path,
 * name, inversion flag and value, returned in scan order.
 */
namespace CyveZo.Editing.Query
{
    using System.Collections.Generic;
    using System.Linq;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Common.TransferableTypes;
    using CyveZo.Common.TransferableTypes.Path;
    using CyveZo.Protobuf;

    /// <summary>
    /// 指定されたブレンドシェイプ情報を取得するクエリです。
    /// </summary>
    public sealed class GetTransferableGroupBlendShapesQuery : ISyncQuery<GetTransferableGroupBlendShapesQuery.Result>
    {
        private readonly string _transferableGroupId;
        private readonly string _transferableId;

        public GetTransferableGroupBlendShapesQuery(string transferableGroupId, string transferableId)
        {
            _transferableGroupId = transferableGroupId;
            _transferableId = transferableId;
        }

        public Result Execute(Model model)
        {
            var blendShapes = new List<BlendShape>();
            foreach (var element in model.TransferableGroups[_transferableGroupId].EditableElements.Values)
            {
                // A null transferable id means no filter, so elements of every transferable in the
                // group are collected.
                if (_transferableId != null && element.TransferableId != _transferableId)
                {
                    continue;
                }

                // Element types other than these two cases are ignored, as the switch has no
                // default.
                switch (element.Type)
                {
                    case TransferableGroupEditableElementType.BlendShapeTransform:
                    {
                        var blendShapeTransform = element.BlendShapeTransformElement;
                        // A top-level element is addressed by its own key alone.
                        var path = new BlendShapeTransformPath(element.Key);
                        // The value is read through the model for this group, not from the
                        // element.
                        var value = model.GetBlendShapeTransformParameter(_transferableGroupId, path);
                        blendShapes.Add(new BlendShape(path, blendShapeTransform.Name, blendShapeTransform.ShownInverted, value));
                        break;
                    }

                    case TransferableGroupEditableElementType.Template:
                    {
                        if (_transferableId == null || element.TransferableId == _transferableId)
                        {
                            foreach (var content in element.TemplateElement.Contents.Values)
                            {
                                if (content.Type != TransferableGroupEditableElementType.BlendShapeTransform)
                                {
                                    continue;
                                }

                                var blendShapeTransform = content.BlendShapeTransformElement;
                                // Template contents are addressed by two keys, the template
                                // element key and the content key, so equal content keys in
                                // different templates stay apart.
                                var path = new TemplateBlendShapeTransformPath(new TemplatePath(element.Key), new BlendShapeTransformPath(content.Key));
                                var value = model.GetBlendShapeTransformParameter(_transferableGroupId, path);
                                blendShapes.Add(new BlendShape(path, blendShapeTransform.Name, blendShapeTransform.ShownInverted, value));
                            }
                        }

                        break;
                    }
                }
            }

            return new Result(blendShapes);
        }

        /// <summary>
        /// クエリの結果です。
        /// </summary>
        public sealed class BlendShape
        {
            public readonly IBlendShapeTransformPath path;

            public readonly LocalizedString name;

            public readonly bool shownInverted;

            public readonly float value;

            public BlendShape(IBlendShapeTransformPath path, LocalizedString name, bool shownInverted, float value)
            {
                this.path = path;
                // Stores a new LocalizedString built from the given one instead of the passed
                // reference.
                this.name = new LocalizedString(name);
                this.shownInverted = shownInverted;
                this.value = value;
            }
        }

        /// <summary>
        /// クエリの結果です。
        /// </summary>
        public sealed class Result
        {
            public readonly BlendShape[] blendShapes;

            public Result(IEnumerable<BlendShape> blendShapes)
            {
                // Copied into an array so the result is fixed once built.
                this.blendShapes = blendShapes.ToArray();
            }
        }
    }
}
