/*
 * Tagged value for one editable parameter of a transferable group. It holds a Key, a Type and one
 * payload matching the Type: bone transform, blend shape transform or color. Instances come only
 * from the three factories, since the constructor is private. Each factory throws
 * ArgumentException when the element's type differs, and otherwise fills just the matching
 * payload. Each accessor throws InvalidOperationException when Type differs or its payload is
 * null, so callers must check Type before reading.
 */
using System;
using UnityEngine;
using CyveZo.Common.TransferableTypes;
using CyveZo.ModelGraph;

namespace CyveZo.Editing
{
    public sealed class TransferableGroupParameterInfo
    {
        public string Key { get; private set; }
        public TransferableGroupEditableElementType Type { get; private set; }
        /// <summary>
        /// Each factory fills only one of these three fields and leaves the other two null.
        /// </summary>
        private TransferableGroupBoneTransformParameterInfo boneTransform;
        private TransferableGroupBlendShapeTransformParameterInfo blendShapeTransform;
        private TransferableGroupColorParameterInfo color;

        // Type が TransferableGroupEditableElementType.BoneTransform であるときにセットされるプロパティです。
        public TransferableGroupBoneTransformParameterInfo BoneTransform
        {
            get
            {
                // Reading the bone transform of a parameter of any other type throws, even though
                // the field might be set.
                if (this.Type != TransferableGroupEditableElementType.BoneTransform)
                {
                    throw new InvalidOperationException();
                }

                // Also throws when the type matches but no payload was stored.
                if (this.boneTransform == null)
                {
                    throw new InvalidOperationException();
                }

                return this.boneTransform;
            }
        }

        // Type が TransferableGroupEditableElementType.BlendShapeTransform であるときにセットされるプロパティです。
        public TransferableGroupBlendShapeTransformParameterInfo BlendShapeTransform
        {
            get
            {
                // Reading the blend shape payload on a parameter of a different type throws.
                if (this.Type != TransferableGroupEditableElementType.BlendShapeTransform)
                {
                    throw new InvalidOperationException();
                }

                if (this.blendShapeTransform == null)
                {
                    throw new InvalidOperationException();
                }

                return this.blendShapeTransform;
            }
        }

        /// <summary>
        /// The color accessor follows the same two checks, first the type and then a non-null
        /// payload.
        /// </summary>
        public TransferableGroupColorParameterInfo Color
        {
            get
            {
                if (this.Type != TransferableGroupEditableElementType.Color)
                {
                    throw new InvalidOperationException();
                }

                if (this.color == null)
                {
                    throw new InvalidOperationException();
                }

                return this.color;
            }
        }

        /// <summary>
        /// The private constructor forces creation through the factories, which keep Type and the
        /// payload in step.
        /// </summary>
        private TransferableGroupParameterInfo() { }

        /// <summary>
        /// Key is copied from the element, but Type is set to the constant the check just required
        /// rather than copied, so the two always agree.
        /// </summary>
        public static TransferableGroupParameterInfo CreateBoneTransform(TransferableGroupEditableElement element, float value)
        {
            if (element.Type != TransferableGroupEditableElementType.BoneTransform)
            {
                throw new ArgumentException();
            }

            return new TransferableGroupParameterInfo
            {
                Key = element.Key,
                Type = TransferableGroupEditableElementType.BoneTransform,
                boneTransform = new TransferableGroupBoneTransformParameterInfo(value),
            };
        }

        /// <summary>
        /// Internal, unlike the two public factories, so only code in the same assembly can build a
        /// color parameter.
        /// </summary>
        internal static TransferableGroupParameterInfo CreateColor(TransferableGroupEditableElement element, Color color)
        {
            if (element.Type != TransferableGroupEditableElementType.Color)
            {
                throw new ArgumentException();
            }

            return new TransferableGroupParameterInfo
            {
                Key = element.Key,
                Type = TransferableGroupEditableElementType.Color,
                color = new TransferableGroupColorParameterInfo(color),
            };
        }

        /// <summary>
        /// Throws ArgumentException unless the element is a blend shape transform, then stores the
        /// value in a new payload.
        /// </summary>
        public static TransferableGroupParameterInfo CreateBlendShapeTransform(TransferableGroupEditableElement element, float value)
        {
            if (element.Type != TransferableGroupEditableElementType.BlendShapeTransform)
            {
                throw new ArgumentException();
            }

            return new TransferableGroupParameterInfo
            {
                Key = element.Key,
                Type = TransferableGroupEditableElementType.BlendShapeTransform,
                blendShapeTransform = new TransferableGroupBlendShapeTransformParameterInfo(value),
            };
        }
    }
}
