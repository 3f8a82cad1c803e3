/*
 * Wraps one hair group as a tagged union. GroupType selects which of two private fields, brush or
 * procedural, holds the body. Instances come only from the two Create factories or from
 * CreateFromProtobuf, so GroupType and the matching field are set together. The typed getters
 * check the tag before returning, while Body, Id and TransferElementInfo pick the active field
 * through a switch. Cloning and ToProtobuf follow the same switch, and FromProtobuf maps the
 * message's oneof case onto it.
 */
using System;
using ProtobufHairGroup = CyveZo.Protobuf.Specifics.HairGroup;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class HairGroup : IProtobufConvertibleObject<ProtobufHairGroup>
    {
        /// <summary>
        /// Returns whichever field matches GroupType. Unlike the typed getters, this path does not
        /// null-check the field.
        /// </summary>
        public IHairGroup Body
        {
            get
            {
                switch (GroupType)
                {
                    case HairGroupType.BrushHairGroup:
                        return brushHairGroup;
                    case HairGroupType.ProceduralHairGroup:
                        return proceduralHairGroup;
                    default:
                        throw new Exception($"Unknown HairGroupType: {GroupType}");
                }
            }
        }

        /// <summary>
        /// Both members go through Body, so they throw for an unknown GroupType just as Body does.
        /// </summary>
        public string Id => Body.Id;

        public TransferElementInfo TransferElementInfo => Body.TransferElementInfo;

        public HairGroupType GroupType { get; private set; }
        /// <summary>
        /// This throws when the group is procedural, so callers should check GroupType or use Body
        /// first.
        /// </summary>
        public BrushHairGroup BrushHairGroup
        {
            get
            {
                if (GroupType != HairGroupType.BrushHairGroup)
                {
                    throw new InvalidOperationException("GroupType is not BrushHairGroup");
                }
                if (brushHairGroup == null)
                {
                    throw new InvalidOperationException("Inconsistent state: brushHairGroup is null");
                }
                return brushHairGroup;
            }
        }

        private BrushHairGroup brushHairGroup;

        public ProceduralHairGroup ProceduralHairGroup
        {
            get
            {
                if (GroupType != HairGroupType.ProceduralHairGroup)
                {
                    throw new InvalidOperationException("GroupType is not ProceduralHairGroup");
                }
                if (proceduralHairGroup == null)
                {
                    throw new InvalidOperationException("Inconsistent state: proceduralHairGroup is null");
                }
                return proceduralHairGroup;
            }
        }

        private ProceduralHairGroup proceduralHairGroup;

        /// <summary>
        /// The private constructor leaves GroupType at its default and both bodies null. The
        /// factories and FromProtobuf set them before the instance is handed out.
        /// </summary>
        private HairGroup()
        {
        }

        public HairGroup CloneSpecificDeep()
        {
            // The tag is copied first. Only the active body is deep-cloned, and the other field
            // stays null in the clone.
            var cloned = new HairGroup();
            cloned.GroupType = GroupType;
            switch (GroupType)
            {
                case HairGroupType.BrushHairGroup:
                    cloned.brushHairGroup = brushHairGroup.CloneSpecificDeep();
                    break;
                case HairGroupType.ProceduralHairGroup:
                    cloned.proceduralHairGroup = proceduralHairGroup.CloneSpecificDeep();
                    break;
                default:
                    throw new Exception($"Unknown HairGroupType: {GroupType}");
            }
            return cloned;
        }

        /// <summary>
        /// A message whose oneof has no body makes FromProtobuf throw, so this never returns a
        /// group without a body.
        /// </summary>
        public static HairGroup CreateFromProtobuf(int schemaVersion, ProtobufHairGroup serialized)
        {
            var inst = new HairGroup();
            inst.FromProtobuf(schemaVersion, serialized);
            return inst;
        }
        /// <summary>
        /// Takes ownership of the given BrushHairGroup rather than copying it.
        /// </summary>
        public static HairGroup CreateBrushHairGroup(BrushHairGroup brushHairGroup)
        {
            if (brushHairGroup == null)
            {
                throw new ArgumentNullException(nameof(brushHairGroup));
            }
            return new HairGroup
            {
                GroupType = HairGroupType.BrushHairGroup,
                brushHairGroup = brushHairGroup,
            };
        }

        public static HairGroup CreateProceduralHairGroup(ProceduralHairGroup proceduralHairGroup)
        {
            if (proceduralHairGroup == null)
            {
                throw new ArgumentNullException(nameof(proceduralHairGroup));
            }
            return new HairGroup
            {
                GroupType = HairGroupType.ProceduralHairGroup,
                proceduralHairGroup = proceduralHairGroup,
            };
        }

        public ProtobufHairGroup ToProtobuf()
        {
            var serialized = new ProtobufHairGroup();
            // The message's body oneof is set only for the active type. Setting one oneof member
            // clears the other in generated protobuf code.
            switch (GroupType)
            {
                case HairGroupType.BrushHairGroup:
                    serialized.BrushHairGroup = brushHairGroup.ToProtobuf();
                    break;
                case HairGroupType.ProceduralHairGroup:
                    serialized.ProceduralHairGroup = proceduralHairGroup.ToProtobuf();
                    break;
                default:
                    throw new Exception($"Unknown HairGroupType: {GroupType}");
            }
            return serialized;
        }

        /// <summary>
        /// The tag and matching body are set together. The other body field is not cleared, but the
        /// getters read only the field that matches GroupType.
        /// </summary>
        public void FromProtobuf(int schemaVersion, ProtobufHairGroup serialized)
        {
            var caseType = serialized.HairGroupBodyCase;
            switch (caseType)
            {
                case ProtobufHairGroup.HairGroupBodyOneofCase.None:
                    throw new Exception($"Body does not exist");
                case ProtobufHairGroup.HairGroupBodyOneofCase.BrushHairGroup:
                    GroupType = HairGroupType.BrushHairGroup;
                    brushHairGroup = new BrushHairGroup();
                    brushHairGroup.FromProtobuf(schemaVersion, serialized.BrushHairGroup);
                    break;
                case ProtobufHairGroup.HairGroupBodyOneofCase.ProceduralHairGroup:
                    GroupType = HairGroupType.ProceduralHairGroup;
                    proceduralHairGroup = new ProceduralHairGroup();
                    proceduralHairGroup.FromProtobuf(schemaVersion, serialized.ProceduralHairGroup);
                    break;
                default:
                    throw new Exception($"Unknown HairGroup.BrushHairBodyOneofCase: {caseType}");
            }
        }

    }
}
