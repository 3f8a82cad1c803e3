/*
 * Defines five texture modifier kinds, each convertible to and from its protobuf message.
 * Modifiers refer to images, colours and flags in a Common only by string Id, while areas and
 * colours are Unity values converted through SerializableTypeConversionUtil. In every class
 * CloneDeep builds the same copy as CloneSpecificDeep, keeping all Ids. DuplicateDeepAux instead
 * duplicates each referenced object from sourceCommon into destinationCommon and puts the returned
 * Ids in the copy.
 */
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// Pairs an alpha mask image Id with a Unity Rect area.
    /// </summary>
    public sealed class AlphaMaskModifier : IProtobufConvertibleObject<Protobuf.Specifics.AlphaMaskModifier>
    {
        public string AlphaMaskImageId { get; set; }
        public UnityEngine.Rect Area { get; set; }

        #region IProtobufConvertibleObject<AlphaMaskModifier>
        /// <summary>
        /// Keeps the same mask image Id, so the clone and the original share one image in the
        /// Common.
        /// </summary>
        public AlphaMaskModifier CloneSpecificDeep()
        {
            return new AlphaMaskModifier
            {
                AlphaMaskImageId = this.AlphaMaskImageId,
                Area = this.Area,
            };
        }

        /// <summary>
        /// Area is converted to its serializable form with ToVRoid here and restored with ToUnity
        /// in FromProtobuf; the image Id is stored as it is.
        /// </summary>
        public Protobuf.Specifics.AlphaMaskModifier ToProtobuf()
        {
            return new Protobuf.Specifics.AlphaMaskModifier
            {
                AlphaMaskImageId = this.AlphaMaskImageId,
                Area = SerializableTypeConversionUtil.ToVRoid(this.Area),
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.AlphaMaskModifier serialized)
        {
            this.AlphaMaskImageId = serialized.AlphaMaskImageId;
            this.Area = SerializableTypeConversionUtil.ToUnity(serialized.Area);
        }
        #endregion

        /// <summary>
        /// Rect is a struct, so the copy's Area is independent, while the image is still shared by
        /// Id.
        /// </summary>
        public AlphaMaskModifier CloneDeep()
        {
            return new AlphaMaskModifier
            {
                AlphaMaskImageId = this.AlphaMaskImageId,
                Area = this.Area,
            };
        }

        /// <summary>
        /// The mask image is duplicated into destinationCommon through sourceCommon, and the copy
        /// points at the new image; the area is copied by value.
        /// </summary>
        internal AlphaMaskModifier DuplicateDeepAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            return new AlphaMaskModifier
            {
                AlphaMaskImageId =
                    sourceCommon.DuplicateImageDeep(destinationCommon, sourceBlob, destinationBlob, this.AlphaMaskImageId)
                        .Id,
                Area = this.Area,
            };
        }
    }
    
    /// <summary>
    /// References an overlay colour by Id and carries a composition mode, a clipping switch and a
    /// Unity Rect area.
    /// </summary>
    public sealed class ColorOverlayModifier : IProtobufConvertibleObject<Protobuf.Specifics.ColorOverlayModifier>
    {
        public string OverlayColorId { get; set; }
        /// <summary>
        /// The protobuf enum is used directly, so it needs no conversion in either direction.
        /// </summary>
        public Protobuf.Specifics.CompositionMode CompositionMode { get; set; }
        public bool Clipping { get; set; }
        public UnityEngine.Rect Area { get; set; }

        #region IProtobufConvertibleObject<ColorOverlayModifier>
        public ColorOverlayModifier CloneSpecificDeep()
        {
            return new ColorOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                CompositionMode = this.CompositionMode,
                Clipping = this.Clipping,
                Area = this.Area,
            };
        }

        /// <summary>
        /// Area is converted with ToVRoid; the Id, mode and clipping switch go into the message
        /// unchanged.
        /// </summary>
        public Protobuf.Specifics.ColorOverlayModifier ToProtobuf()
        {
            return new Protobuf.Specifics.ColorOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                CompositionMode = this.CompositionMode,
                Clipping = this.Clipping,
                Area = SerializableTypeConversionUtil.ToVRoid(this.Area),
            };
        }

        /// <summary>
        /// Replaces every field from the message, converting the area back with ToUnity.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.ColorOverlayModifier serialized)
        {
            this.OverlayColorId = serialized.OverlayColorId;
            this.CompositionMode = serialized.CompositionMode;
            this.Clipping = serialized.Clipping;
            this.Area = SerializableTypeConversionUtil.ToUnity(serialized.Area);
        }
        #endregion

        /// <summary>
        /// Gives the same result as CloneSpecificDeep: the copy shares the overlay colour by Id.
        /// </summary>
        public ColorOverlayModifier CloneDeep()
        {
            return new ColorOverlayModifier
            {
                OverlayColorId = this.OverlayColorId,
                CompositionMode = this.CompositionMode,
                Clipping = this.Clipping,
                Area = this.Area,
            };
        }

        /// <summary>
        /// Only the overlay colour is duplicated; mode, clipping and area are plain values and are
        /// copied as they are.
        /// </summary>
        internal ColorOverlayModifier DuplicateDeepAux(Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            return new ColorOverlayModifier
            {
                OverlayColorId =
                    sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob,
                            this.OverlayColorId)
                        .Id,
                CompositionMode = this.CompositionMode,
                Clipping = this.Clipping,
                Area = this.Area,
            };
        }
    }
    
    /// <summary>
    /// Holds only value-typed settings, a Unity colour, three floats and a flip switch, and refers
    /// to nothing in a Common.
    /// </summary>
    public sealed class MatcapWarpModifier : IProtobufConvertibleObject<Protobuf.Specifics.TextureMatcapWarpModifier>
    {
        public UnityEngine.Color BaseColor { get; set; }
        public float Strength { get; set; }
        public float Compression { get; set; }
        public float Rotation { get; set; }
        public bool Flip { get; set; }

        #region IProtobufConvertibleObject<MatcapWarpModifier>
        public MatcapWarpModifier CloneSpecificDeep()
        {
            return new MatcapWarpModifier
            {
                BaseColor = this.BaseColor,
                Strength = this.Strength,
                Compression = this.Compression,
                Rotation = this.Rotation,
                Flip = this.Flip,
            };
        }

        /// <summary>
        /// Only BaseColor needs conversion; the floats and the bool map straight to message fields.
        /// </summary>
        public Protobuf.Specifics.TextureMatcapWarpModifier ToProtobuf()
        {
            return new Protobuf.Specifics.TextureMatcapWarpModifier
            {
                BaseColor = SerializableTypeConversionUtil.ToVRoid(this.BaseColor),
                Strength = this.Strength,
                Compression = this.Compression,
                Rotation = this.Rotation,
                Flip = this.Flip,
            };
        }

        /// <summary>
        /// BaseColor is converted back to a Unity colour with ToUnity; the rest are read as they
        /// are.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.TextureMatcapWarpModifier serialized)
        {
            this.BaseColor = SerializableTypeConversionUtil.ToUnity(serialized.BaseColor);
            this.Strength = serialized.Strength;
            this.Compression = serialized.Compression;
            this.Rotation = serialized.Rotation;
            this.Flip = serialized.Flip;
        }
        #endregion

        /// <summary>
        /// All fields are values, so this copy is fully independent of the original.
        /// </summary>
        public MatcapWarpModifier CloneDeep()
        {
            return new MatcapWarpModifier
            {
                BaseColor = this.BaseColor,
                Strength = this.Strength,
                Compression = this.Compression,
                Rotation = this.Rotation,
                Flip = this.Flip,
            };
        }

        /// <summary>
        /// With no Ids to follow, duplicating is a plain field copy, and the Commons and blobs are
        /// not used.
        /// </summary>
        internal MatcapWarpModifier DuplicateDeepAux (Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            return new MatcapWarpModifier
            {
                BaseColor = this.BaseColor,
                Strength = this.Strength,
                Compression = this.Compression,
                Rotation = this.Rotation,
                Flip = this.Flip,
            };
        }

        /// <summary>
        /// There is nothing in a Common or blob for this modifier to release.
        /// </summary>
        internal void DestroyDeepAux(Common common, Blob blob)
        {
            /* 解放すべき資源は特にない */
        }
    }
    
    /// <summary>
    /// Maps three bands, shadow, main and highlight, each to a colour Id held in its own
    /// StrengthColorPair.
    /// </summary>
    public sealed class SkinGradationMapModifier : IProtobufConvertibleObject<Protobuf.Specifics.SkinGradationMapModifier>
    {
        public StrengthColorPair Shadow { get; set; }
        public StrengthColorPair Main { get; set; }
        public StrengthColorPair Highlight { get; set; }

        #region IProtobufConvertibleObject<SkinGradationMapModifier>
        /// <summary>
        /// The pairs are structs holding a string, so assigning them copies each band, and both
        /// copies refer to the same colours.
        /// </summary>
        public SkinGradationMapModifier CloneSpecificDeep()
        {
            return new SkinGradationMapModifier
            {
                Shadow = this.Shadow,
                Main = this.Main,
                Highlight = this.Highlight,
            };
        }

        /// <summary>
        /// Each band becomes a new message pair carrying only its colour Id, since that is the
        /// pair's sole field.
        /// </summary>
        public Protobuf.Specifics.SkinGradationMapModifier ToProtobuf()
        {
            return new Protobuf.Specifics.SkinGradationMapModifier()
            {
                Shadow = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Shadow.ColorId,
                },
                Main = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Main.ColorId,
                },
                Highlight = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Highlight.ColorId,
                },
            };
        }

        /// <summary>
        /// All three band sub-messages must be present in serialized, because each one's ColorId is
        /// read directly.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SkinGradationMapModifier serialized)
        {
            this.Shadow = new StrengthColorPair {ColorId = serialized.Shadow.ColorId};
            this.Main = new StrengthColorPair {ColorId = serialized.Main.ColorId};
            this.Highlight = new StrengthColorPair {ColorId = serialized.Highlight.ColorId};
        }
        #endregion

        /// <summary>
        /// Copies the three pairs as they are, sharing the band colours by Id.
        /// </summary>
        public SkinGradationMapModifier CloneDeep()
        {
            return new SkinGradationMapModifier
            {
                Shadow = this.Shadow,
                Main = this.Main,
                Highlight = this.Highlight,
            };
        }

        /// <summary>
        /// Each band's colour is duplicated by its own DuplicateColorDeep call, in shadow, main,
        /// highlight order, and the copy holds the three returned Ids.
        /// </summary>
        public SkinGradationMapModifier DuplicateDeepAux (Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            return new SkinGradationMapModifier
            {
                Shadow = new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(
                        destinationCommon,
                        sourceBlob,
                        destinationBlob,
                        this.Shadow.ColorId).Id
                },
                Main = new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(
                        destinationCommon,
                        sourceBlob,
                        destinationBlob,
                        this.Main.ColorId).Id
                },
                Highlight = new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(
                        destinationCommon,
                        sourceBlob,
                        destinationBlob,
                        this.Highlight.ColorId).Id
                },
            };
        }
        
        /// <summary>
        /// Wraps a single colour Id per band; being a struct, it is copied whenever it is assigned.
        /// </summary>
        public struct StrengthColorPair
        {
            public string ColorId { get; set; }
        }
    }
    
    /// <summary>
    /// Extends the gradation map with an overlay image Id and an optional Id of a bool flag. The
    /// class has no parameterless constructor, so it is built only through its two constructors.
    /// </summary>
    public sealed class SkinGradationMapOverlayModifier : IProtobufConvertibleObject<Protobuf.Specifics.SkinGradationMapOverlayModifier>
    {
        public StrengthColorPair Shadow { get; set; }
        public StrengthColorPair Main { get; set; }
        public StrengthColorPair Highlight { get; set; }
        public string OverlayImageId { get; set; }
        public string SkinColorDisableFlagId { get; set; }

        /// <summary>
        /// Stores its arguments unchanged; a null flag Id is accepted and kept.
        /// </summary>
        public SkinGradationMapOverlayModifier(StrengthColorPair shadow, StrengthColorPair main,
            StrengthColorPair highlight,
            string overlayImageId, string skinColorDisableFlagId)
        {
            this.Shadow = shadow;
            this.Main = main;
            this.Highlight = highlight;
            this.OverlayImageId = overlayImageId;
            this.SkinColorDisableFlagId = skinColorDisableFlagId;
        }

        /// <summary>
        /// Reads the same fields as FromProtobuf; all three band sub-messages must be present in
        /// serialized.
        /// </summary>
        public SkinGradationMapOverlayModifier(int schemaVersion,
            Protobuf.Specifics.SkinGradationMapOverlayModifier serialized)
        {
            this.Shadow = new StrengthColorPair
            {
                ColorId = serialized.Shadow.ColorId
            };
            this.Main = new StrengthColorPair
            {
                ColorId = serialized.Main.ColorId
            };
            this.Highlight = new StrengthColorPair
            {
                ColorId = serialized.Highlight.ColorId
            };
            this.OverlayImageId = serialized.OverlayImageId;
            this.SkinColorDisableFlagId = serialized.SkinColorDisableFlagId;
        }

        /// <summary>
        /// Passes the current pairs and Ids to the value constructor, so the clone shares every
        /// referenced object.
        /// </summary>
        public SkinGradationMapOverlayModifier CloneSpecificDeep()
        {
            return new SkinGradationMapOverlayModifier(this.Shadow, this.Main, this.Highlight, this.OverlayImageId,
                this.SkinColorDisableFlagId);
        }

        /// <summary>
        /// The band colours, the overlay image and the flag are duplicated into the destination
        /// document, and their new Ids are used in their place.
        /// </summary>
        internal SkinGradationMapOverlayModifier DuplicateDeepAux(Common sourceCommon, Common destinationCommon,
            Blob sourceBlob, Blob destinationBlob)
        {
            // The overlay image is always duplicated, but a null flag Id stays null rather than
            // being passed to DuplicateBoolDeep.
            return new SkinGradationMapOverlayModifier(
                new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob,
                        this.Shadow.ColorId).Id
                },
                new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob,
                        this.Main.ColorId).Id
                },
                new StrengthColorPair
                {
                    ColorId = sourceCommon.DuplicateColorDeep(destinationCommon, sourceBlob, destinationBlob,
                        this.Highlight.ColorId).Id
                },
                sourceCommon.DuplicateImageDeep(destinationCommon, sourceBlob, destinationBlob, this.OverlayImageId).Id,
                this.SkinColorDisableFlagId == null
                    ? null
                    : sourceCommon.DuplicateBoolDeep(destinationCommon, sourceBlob, destinationBlob,
                        this.SkinColorDisableFlagId).Id);
        }

        /// <summary>
        /// The overlay image and flag Ids are written as they are, next to the three band pairs
        /// rebuilt as message pairs.
        /// </summary>
        public Protobuf.Specifics.SkinGradationMapOverlayModifier ToProtobuf()
        {
            return new Protobuf.Specifics.SkinGradationMapOverlayModifier()
            {
                Shadow = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Shadow.ColorId,
                },
                Main = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Main.ColorId,
                },
                Highlight = new SkinGradationMapModifierStrengthColorPair()
                {
                    ColorId = Highlight.ColorId,
                },
                OverlayImageId = OverlayImageId,
                SkinColorDisableFlagId = SkinColorDisableFlagId,
            };
        }

        /// <summary>
        /// Overwrites every field of an instance that already exists; the protobuf constructor does
        /// the same for a new one.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SkinGradationMapOverlayModifier serialized)
        {
            this.Shadow = new StrengthColorPair {ColorId = serialized.Shadow.ColorId};
            this.Main = new StrengthColorPair {ColorId = serialized.Main.ColorId};
            this.Highlight = new StrengthColorPair {ColorId = serialized.Highlight.ColorId};
            this.OverlayImageId = serialized.OverlayImageId;
            this.SkinColorDisableFlagId = serialized.SkinColorDisableFlagId;
        }

        /// <summary>
        /// Identical to CloneSpecificDeep; neither copies the referenced colours, image or flag.
        /// </summary>
        public SkinGradationMapOverlayModifier CloneDeep()
        {
            return new SkinGradationMapOverlayModifier(this.Shadow, this.Main, this.Highlight, this.OverlayImageId,
                this.SkinColorDisableFlagId);
        }

        /// <summary>
        /// This is a separate type from the pair nested in SkinGradationMapModifier, so a pair from
        /// one class must be rebuilt before it can be used in the other.
        /// </summary>
        public struct StrengthColorPair
        {
            public string ColorId { get; set; }
        }
    }
}
