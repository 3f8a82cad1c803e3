/*
 * Holds one texture modifier entry: an id, a priority, an optional disable-flag id, and one of six
 * modifier bodies, with Type recording which body is active. Each typed constructor and
 * FromProtobuf set Type together with the matching private body field. The public body getters,
 * CloneSpecificDeep, DuplicateDeepAux, ToProtobuf and RefersImage all switch on Type to reach that
 * field. DuplicateDeepAux copies the entry into another Common/Blob pair under a fresh id; it
 * duplicates the disable flag and hands the body to the body's own DuplicateDeepAux. CompareTo
 * orders entries by Priority and then Id.
 */
using System;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// Instances are mutable: Id and Priority have public setters, while DisableFlagId and Type can
    /// only be set inside this class.
    /// </summary>
    public sealed class TextureModifier :
        IProtobufConvertibleObject<Protobuf.Specifics.TextureModifier>,
        IComparable<TextureModifier>
    {
        /// <summary>
        /// Used as the tie-breaker in CompareTo; DuplicateDeepAux does not copy it but gives the
        /// copy a newly generated GUID string.
        /// </summary>
        public string Id { get; set; }

        public int Priority { get; set; }

        /// <summary>
        /// May be null; when set, it is the id handed to Common.DuplicateBoolDeep during
        /// DuplicateDeepAux, so it must resolve in the source Common.
        /// </summary>
        public string DisableFlagId { get; private set; }

        /// <summary>
        /// Selects which of the six private body fields is meaningful; every switch in the class
        /// dispatches on it.
        /// </summary>
        public TextureModifierType Type { get; private set; }

        /// <summary>
        /// Each body getter throws InvalidOperationException in two cases: when Type is a different
        /// kind, and when the matching field is null, for example after a constructor received a
        /// null modifier. The other five getters follow the same two checks.
        /// </summary>
        public ColorOverlayModifier ColorOverlayModifier
        {
            get
            {
                if (Type != TextureModifierType.ColorOverlayModifier)
                    throw new InvalidOperationException();

                if (colorOverlayModifier == null)
                    throw new InvalidOperationException();

                return colorOverlayModifier;
            }
        }

        public TextureOverlayModifier TextureOverlayModifier
        {
            get
            {
                if (Type != TextureModifierType.TextureOverlayModifier)
                    throw new InvalidOperationException();

                if (textureOverlayModifier == null)
                    throw new InvalidOperationException();

                return textureOverlayModifier;
            }
        }

        public MatcapWarpModifier MatcapWarpModifier
        {
            get
            {
                if (Type != TextureModifierType.MatcapWarpModifier)
                    throw new InvalidOperationException();

                if (matcapWarpModifier == null)
                    throw new InvalidOperationException();

                return matcapWarpModifier;
            }
        }

        public AlphaMaskModifier AlphaMaskModifier
        {
            get
            {
                if (Type != TextureModifierType.AlphaMaskModifier)
                    throw new InvalidOperationException();

                if (alphaMaskModifier == null)
                    throw new InvalidOperationException();

                return alphaMaskModifier;
            }
        }

        public SkinGradationMapModifier SkinGradationMapModifier
        {
            get
            {
                if (Type != TextureModifierType.SkinGradationMapModifier)
                    throw new InvalidOperationException();

                if (skinGradationMapModifier == null)
                    throw new InvalidOperationException();

                return skinGradationMapModifier;
            }
        }

        public SkinGradationMapOverlayModifier SkinGradationMapOverlayModifier
        {
            get
            {
                if (Type != TextureModifierType.SkinGradationMapOverlayModifier)
                    throw new InvalidOperationException();

                if (skinGradationMapOverlayModifier == null)
                    throw new InvalidOperationException();

                return skinGradationMapOverlayModifier;
            }
        }

        /// <summary>
        /// Each typed constructor fills only the field matching the Type it records and leaves the
        /// other five null; CloneDeep relies on those nulls to skip absent bodies.
        /// </summary>
        private ColorOverlayModifier colorOverlayModifier;
        private TextureOverlayModifier textureOverlayModifier;
        private MatcapWarpModifier matcapWarpModifier;
        private AlphaMaskModifier alphaMaskModifier;
        private SkinGradationMapModifier skinGradationMapModifier;
        private SkinGradationMapOverlayModifier skinGradationMapOverlayModifier;

        /// <summary>
        /// Leaves Type at its enum default and every body null, so the caller must fill the
        /// instance afterwards. CloneSpecificDeep, DuplicateDeepAux, FromProtobuf and CloneDeep all
        /// do this.
        /// </summary>
        public TextureModifier()
        {
            // 明示的にdefaultコンストラクタを有効化
        }

        /// <summary>
        /// The six constructors differ only in the body type; the static type of the modifier
        /// argument picks which Type is recorded. The modifier is stored without a null check.
        /// </summary>
        public TextureModifier(string id, int priority, string disableFlagId, TextureOverlayModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.TextureOverlayModifier;
            this.textureOverlayModifier = modifier;
        }

        public TextureModifier(string id, int priority, string disableFlagId, ColorOverlayModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.ColorOverlayModifier;
            this.colorOverlayModifier = modifier;
        }

        public TextureModifier(string id, int priority, string disableFlagId, MatcapWarpModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.MatcapWarpModifier;
            this.matcapWarpModifier = modifier;
        }

        public TextureModifier(string id, int priority, string disableFlagId, AlphaMaskModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.AlphaMaskModifier;
            this.alphaMaskModifier = modifier;
        }

        public TextureModifier(string id, int priority, string disableFlagId, SkinGradationMapModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.SkinGradationMapModifier;
            this.skinGradationMapModifier = modifier;
        }

        public TextureModifier(string id, int priority, string disableFlagId, SkinGradationMapOverlayModifier modifier)
        {
            this.Id = id;
            this.Priority = priority;
            this.DisableFlagId = disableFlagId;

            this.Type = TextureModifierType.SkinGradationMapOverlayModifier;
            this.skinGradationMapOverlayModifier = modifier;
        }

        /// <summary>
        /// Copies the scalar fields and clones only the active body through its own
        /// CloneSpecificDeep, so the other five bodies stay null in the copy. Unlike CloneDeep, a
        /// Type outside the six kinds throws here, and a null active body throws
        /// NullReferenceException on the call.
        /// </summary>
        public TextureModifier CloneSpecificDeep()
        {
            var result = new TextureModifier();
            result.Id = this.Id;
            result.Priority = this.Priority;
            result.DisableFlagId = this.DisableFlagId;
            result.Type = this.Type;
            switch (this.Type)
            {
                case TextureModifierType.ColorOverlayModifier:
                    result.colorOverlayModifier = this.colorOverlayModifier.CloneSpecificDeep();
                    break;

                case TextureModifierType.TextureOverlayModifier:
                    result.textureOverlayModifier = this.textureOverlayModifier.CloneSpecificDeep();
                    break;

                case TextureModifierType.MatcapWarpModifier:
                    result.matcapWarpModifier = this.matcapWarpModifier.CloneSpecificDeep();
                    break;

                case TextureModifierType.AlphaMaskModifier:
                    result.alphaMaskModifier = this.alphaMaskModifier.CloneSpecificDeep();
                    break;

                case TextureModifierType.SkinGradationMapModifier:
                    result.skinGradationMapModifier = this.skinGradationMapModifier.CloneSpecificDeep();
                    break;

                case TextureModifierType.SkinGradationMapOverlayModifier:
                    result.skinGradationMapOverlayModifier = this.skinGradationMapOverlayModifier.CloneSpecificDeep();
                    break;

                default:
                    throw new InvalidOperationException();
            }
            return result;
        }

        /// <summary>
        /// Builds a copy for the destination side: it gets a new id, keeps Priority and Type, and
        /// duplicates each referenced resource from source to destination, storing the new
        /// resource's id. The result is returned without being added to destinationCommon here, so
        /// registering it is up to the caller.
        /// </summary>
        internal TextureModifier DuplicateDeepAux(
            Common sourceCommon, Common destinationCommon,
            Blob sourceBlob, Blob destinationBlob)
        {
            var result = new TextureModifier();
            // Format "N" gives 32 hexadecimal digits without hyphens, so the copy gets an Id
            // distinct from the source entry's.
            result.Id = System.Guid.NewGuid().ToString("N");
            result.Priority = this.Priority;
            // A null flag stays null; otherwise the flag is duplicated into destinationCommon and
            // the copy points at the duplicate's Id, not the source's.
            result.DisableFlagId = this.DisableFlagId == null
                ? null
                : sourceCommon.DuplicateBoolDeep(destinationCommon, sourceBlob, destinationBlob, this.DisableFlagId).Id;
            result.Type = this.Type;
            // Each body kind receives the same four contexts, so it can duplicate whatever it
            // references in the same way before its copy is stored here.
            switch (this.Type)
            {
                case TextureModifierType.ColorOverlayModifier:
                    result.colorOverlayModifier = this.colorOverlayModifier.DuplicateDeepAux(
                    sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                case TextureModifierType.TextureOverlayModifier:
                    result.textureOverlayModifier = this.textureOverlayModifier.DuplicateDeepAux(
                        sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                case TextureModifierType.MatcapWarpModifier:
                    result.matcapWarpModifier = this.matcapWarpModifier.DuplicateDeepAux(
                        sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                case TextureModifierType.AlphaMaskModifier:
                    result.alphaMaskModifier = this.alphaMaskModifier.DuplicateDeepAux(
                        sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                case TextureModifierType.SkinGradationMapModifier:
                    result.skinGradationMapModifier = this.skinGradationMapModifier.DuplicateDeepAux(
                        sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                case TextureModifierType.SkinGradationMapOverlayModifier:
                    result.skinGradationMapOverlayModifier = this.skinGradationMapOverlayModifier.DuplicateDeepAux(
                        sourceCommon, destinationCommon, sourceBlob, destinationBlob);
                    break;

                // A Type outside the six known kinds ends in this throw.
                default:
                    throw new InvalidOperationException();
            }
            return result;
        }

        /// <summary>
        /// Writes Id, Priority and DisableFlagId, then assigns only the protobuf oneof member
        /// matching Type. Assigning a oneof member is what sets BodyCase, which FromProtobuf later
        /// reads back.
        /// </summary>
        public Protobuf.Specifics.TextureModifier ToProtobuf()
        {
            var serialized = new Protobuf.Specifics.TextureModifier();
            serialized.Id = this.Id;
            serialized.Priority = this.Priority;
            serialized.DisableFlagId = this.DisableFlagId;
            switch (this.Type)
            {
                case TextureModifierType.ColorOverlayModifier:
                    serialized.ColorOverlayModifier = this.colorOverlayModifier.ToProtobuf();
                    break;

                case TextureModifierType.TextureOverlayModifier:
                    serialized.TextureOverlayModifier = this.textureOverlayModifier.ToProtobuf();
                    break;

                case TextureModifierType.MatcapWarpModifier:
                    serialized.MatcapWarpModifier = this.matcapWarpModifier.ToProtobuf();
                    break;

                case TextureModifierType.AlphaMaskModifier:
                    serialized.AlphaMaskModifier = this.alphaMaskModifier.ToProtobuf();
                    break;

                case TextureModifierType.SkinGradationMapModifier:
                    serialized.SkinGradationMapModifier = this.skinGradationMapModifier.ToProtobuf();
                    break;

                case TextureModifierType.SkinGradationMapOverlayModifier:
                    serialized.SkinGradationMapOverlayModifier = this.skinGradationMapOverlayModifier.ToProtobuf();
                    break;

                default:
                    throw new InvalidOperationException();
            }

            return serialized;
        }

        /// <summary>
        /// Reads the scalars first, then derives Type from BodyCase and builds a fresh body of that
        /// kind. A message with no body set reaches the default throw. Because the scalars are
        /// assigned before the switch, they stay updated on this instance when that throw happens.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.TextureModifier serialized)
        {
            this.Id = serialized.Id;
            this.Priority = serialized.Priority;
            this.DisableFlagId = serialized.DisableFlagId;

            switch (serialized.BodyCase)
            {
                case Protobuf.Specifics.TextureModifier.BodyOneofCase.ColorOverlayModifier:
                    this.Type = TextureModifierType.ColorOverlayModifier;
                    this.colorOverlayModifier = new ColorOverlayModifier();
                    this.colorOverlayModifier.FromProtobuf(schemaVersion, serialized.ColorOverlayModifier);
                    break;

                case Protobuf.Specifics.TextureModifier.BodyOneofCase.TextureOverlayModifier:
                    this.Type = TextureModifierType.TextureOverlayModifier;
                    this.textureOverlayModifier = new TextureOverlayModifier();
                    this.textureOverlayModifier.FromProtobuf(schemaVersion, serialized.TextureOverlayModifier);
                    break;

                case Protobuf.Specifics.TextureModifier.BodyOneofCase.MatcapWarpModifier:
                    this.Type = TextureModifierType.MatcapWarpModifier;
                    this.matcapWarpModifier = new MatcapWarpModifier();
                    this.matcapWarpModifier.FromProtobuf(schemaVersion, serialized.MatcapWarpModifier);
                    break;

                case Protobuf.Specifics.TextureModifier.BodyOneofCase.AlphaMaskModifier:
                    this.Type = TextureModifierType.AlphaMaskModifier;
                    this.alphaMaskModifier = new AlphaMaskModifier();
                    this.alphaMaskModifier.FromProtobuf(schemaVersion, serialized.AlphaMaskModifier);
                    break;

                case Protobuf.Specifics.TextureModifier.BodyOneofCase.SkinGradationMapModifier:
                    this.Type = TextureModifierType.SkinGradationMapModifier;
                    this.skinGradationMapModifier = new SkinGradationMapModifier();
                    this.skinGradationMapModifier.FromProtobuf(schemaVersion, serialized.SkinGradationMapModifier);
                    break;

                case Protobuf.Specifics.TextureModifier.BodyOneofCase.SkinGradationMapOverlayModifier:
                    this.Type = TextureModifierType.SkinGradationMapOverlayModifier;
                    // This body kind is built through a constructor that takes schemaVersion and
                    // the message. The other five are created empty and then filled by their
                    // FromProtobuf.
                    this.skinGradationMapOverlayModifier = new SkinGradationMapOverlayModifier(schemaVersion, serialized.SkinGradationMapOverlayModifier);
                    break;

                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Clones every non-null body field instead of switching on Type, so it does not throw for
        /// an unknown Type. It also copies an instance made by the parameterless constructor
        /// without error.
        /// </summary>
        public TextureModifier CloneDeep()
        {
            return new TextureModifier
            {
                Id = this.Id,
                Priority = this.Priority,
                DisableFlagId = this.DisableFlagId,
                Type = this.Type,
                colorOverlayModifier = this.colorOverlayModifier == null ? null : this.colorOverlayModifier.CloneDeep(),
                textureOverlayModifier = this.textureOverlayModifier == null ? null : this.textureOverlayModifier.CloneDeep(),
                matcapWarpModifier = this.matcapWarpModifier == null ? null : this.matcapWarpModifier.CloneDeep(),
                alphaMaskModifier = this.alphaMaskModifier == null ? null : this.alphaMaskModifier.CloneDeep(),
                skinGradationMapModifier = this.skinGradationMapModifier == null ? null : this.skinGradationMapModifier.CloneDeep(),
                skinGradationMapOverlayModifier = this.skinGradationMapOverlayModifier == null ? null : this.skinGradationMapOverlayModifier.CloneDeep(),
            };
        }

        /// <summary>
        /// Sorts ascending by Priority, then by Id using String.CompareTo, which is
        /// culture-sensitive. Example: priorities 1 and 2 give -1, so the priority-1 entry comes
        /// first; two priority-3 entries with ids "a" and "b" fall through to the Id comparison,
        /// again -1. other must be non-null, since reading other.Priority on null throws
        /// NullReferenceException, and a null this.Id reached here throws the same way.
        /// </summary>
        public int CompareTo(TextureModifier other)
        {
            var priorityResult = this.Priority.CompareTo(other.Priority);
            if (priorityResult != 0)
                return priorityResult;

            return this.Id.CompareTo(other.Id);
        }

        /// <summary>
        /// Only the texture-overlay, alpha-mask and skin-gradation-map-overlay kinds carry an image
        /// id; the other three return false for any imageId. The == is ordinal string equality, so
        /// a null imageId matches a body whose image id is also null.
        /// </summary>
        public bool RefersImage(string imageId)
        {
            switch (this.Type)
            {
                case TextureModifierType.ColorOverlayModifier:
                    return false;

                case TextureModifierType.TextureOverlayModifier:
                    return this.textureOverlayModifier.OverlayImageId == imageId;

                case TextureModifierType.MatcapWarpModifier:
                    return false;

                case TextureModifierType.AlphaMaskModifier:
                    return this.alphaMaskModifier.AlphaMaskImageId == imageId;

                case TextureModifierType.SkinGradationMapModifier:
                    return false;

                case TextureModifierType.SkinGradationMapOverlayModifier:
                    return this.skinGradationMapOverlayModifier.OverlayImageId == imageId;

                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
