/*
 * Holds one overlay step: a color id with an optional disable-flag id for that color, an image id,
 * two composition-mode/clipping pairs and a Rect area. It converts to and from its protobuf form,
 * switching Area between the Unity and protobuf rectangle types. Its DuplicateDeepAux copies the
 * referenced color, optional flag and image into another Common/Blob pair and keeps the new ids.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using Rect = UnityEngine.Rect;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class TextureOverlayModifier : IProtobufConvertibleObject<Protobuf.Specifics.TextureOverlayModifier>
    {
        public string OverlayColorId { get; set; }

        public string OverlayColorDisableFlagId { get; set; }

        public string OverlayImageId { get; set; }

        public CompositionMode CompositionMode1 { get; set; }

        public bool Clipping1 { get; set; }

        public CompositionMode CompositionMode2 { get; set; }

        public bool Clipping2 { get; set; }

        /// <summary>
        /// Rect is a value type, so assigning Area in the clones and in DuplicateDeepAux copies the
        /// rectangle rather than sharing it.
        /// </summary>
        public Rect Area { get; set; }

        /// <summary>
        /// Produces the same field values as CloneDeep; the ids are copied as is, so the clone
        /// refers to the same color, flag and image as this instance.
        /// </summary>
        public TextureOverlayModifier CloneSpecificDeep()
        {
            return new TextureOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                OverlayColorDisableFlagId = OverlayColorDisableFlagId,
                OverlayImageId = this.OverlayImageId,
                CompositionMode1 = this.CompositionMode1,
                Clipping1 = this.Clipping1,
                CompositionMode2 = this.CompositionMode2,
                Clipping2 = this.Clipping2,
                Area = this.Area,
            };
        }

        public Protobuf.Specifics.TextureOverlayModifier ToProtobuf()
        {
            return new Protobuf.Specifics.TextureOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                OverlayColorDisableFlagId = this.OverlayColorDisableFlagId,
                OverlayImageId = this.OverlayImageId,
                CompositionMode1 = this.CompositionMode1,
                Clipping1 = this.Clipping1,
                CompositionMode2 = this.CompositionMode2,
                Clipping2 = this.Clipping2,
                Area = this.Area.ToVRoid(),
            };
        }

        /// <summary>
        /// Area comes back through ToUnity, the reverse of the ToVRoid call in ToProtobuf; every
        /// other field is copied unchanged.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.TextureOverlayModifier serialized)
        {
            this.OverlayColorId = serialized.OverlayColorId;
            this.OverlayColorDisableFlagId = serialized.OverlayColorDisableFlagId;
            this.OverlayImageId = serialized.OverlayImageId;
            this.CompositionMode1 = serialized.CompositionMode1;
            this.Clipping1 = serialized.Clipping1;
            this.CompositionMode2 = serialized.CompositionMode2;
            this.Clipping2 = serialized.Clipping2;
            this.Area = serialized.Area.ToUnity();
        }

        public TextureOverlayModifier CloneDeep()
        {
            return new TextureOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                OverlayColorDisableFlagId = this.OverlayColorDisableFlagId,
                OverlayImageId = this.OverlayImageId,
                CompositionMode1 = this.CompositionMode1,
                Clipping1 = this.Clipping1,
                CompositionMode2 = this.CompositionMode2,
                Clipping2 = this.Clipping2,
                Area = this.Area,
            };
        }

        /// <summary>
        /// Unlike the clones, this does not reuse references. The color and image are always
        /// duplicated into destinationCommon and their new ids stored. The disable flag is
        /// duplicated only when present; otherwise it stays null on the new object, since nothing
        /// else assigns it.
        /// </summary>
        internal TextureOverlayModifier DuplicateDeepAux(
            Common sourceCommon, Common destinationCommon,
            Blob sourceBlob, Blob destinationBlob)
        {
            var result = new TextureOverlayModifier();
            result.OverlayColorId = sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob, this.OverlayColorId).Id;
            if (this.OverlayColorDisableFlagId != null)
            {
                result.OverlayColorDisableFlagId = sourceCommon.DuplicateBoolDeep(destinationCommon, sourceBlob, destinationBlob, this.OverlayColorDisableFlagId).Id;
            }
            result.OverlayImageId = sourceCommon.DuplicateImageDeep(destinationCommon, sourceBlob, destinationBlob, this.OverlayImageId).Id;
            result.CompositionMode1 = this.CompositionMode1;
            result.Clipping1 = this.Clipping1;
            result.CompositionMode2 = this.CompositionMode2;
            result.Clipping2 = this.Clipping2;
            result.Area = this.Area;
            return result;
        }
    }
}
