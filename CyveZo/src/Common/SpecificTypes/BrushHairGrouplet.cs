/*
 * Holds one grouplet of brush hairs as a tagged union: GroupletType records whether the body is an
 * unpaired grouplet with one hair or a paired grouplet with two, and only the matching private
 * field is filled. The constructor is private, so instances come from CreateUnpaired, CreatePaired
 * or CreateFromProtobuf, and GroupletType is fixed at creation or by FromProtobuf. The typed
 * accessors, Strands, CloneSpecificDeep and ToProtobuf all branch on GroupletType and read only
 * the field it selects. ToProtobuf and FromProtobuf map the two cases to the protobuf oneof body,
 * along with Id and TransferElementInfo.
 */
using System;
using System.Collections.Generic;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class BrushHairGrouplet : IProtobufConvertibleObject<Protobuf.Specifics.BrushHairGrouplet>
    {
        public string Id { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }

        /// <summary>
        /// Only the field named by GroupletType is expected to be non-null, and no member reads the
        /// other one while GroupletType points away from it.
        /// </summary>
        private UnpairedBrushHairGrouplet unpairedGrouplet;
        private PairedBrushHairGrouplet pairedGrouplet;

        public BrushHairGroupletType GroupletType { get; private set; }

        /// <summary>
        /// Throws InvalidOperationException when the grouplet is paired, and also when the type
        /// says unpaired but the field is null, which would break the one-field invariant.
        /// </summary>
        public UnpairedBrushHairGrouplet UnpairedGrouplet
        {
            get
            {
                if (GroupletType != BrushHairGroupletType.UnpairedGrouplet)
                {
                    throw new InvalidOperationException("GroupletType is not UnpairedGrouplet");
                }
                else if (unpairedGrouplet == null)
                {
                    throw new InvalidOperationException("Inconsistent state: unpairedGrouplet is null");
                }
                else
                {
                    return unpairedGrouplet;
                }
            }
        }
        
        /// <summary>
        /// Mirror of UnpairedGrouplet for the two-hair body, with the same two failure cases.
        /// </summary>
        public PairedBrushHairGrouplet PairedGrouplet
        {
            get
            {
                if (GroupletType != BrushHairGroupletType.PairedGrouplet)
                {
                    throw new InvalidOperationException("GroupletType is not PairedGrouplet");
                }
                else if (pairedGrouplet == null)
                {
                    throw new InvalidOperationException("Inconsistent state: pairedGrouplet is null");
                }
                else
                {
                    return pairedGrouplet;
                }
            }
        }
        
        private BrushHairGrouplet() { }

        /// <summary>
        /// This is a lazy iterator, so the type check and any accessor exception fire when
        /// enumeration starts, not when the property is read. It yields one hair for an unpaired
        /// grouplet, and Hair0 then Hair1 for a paired one, so callers can treat both cases as a
        /// sequence of one or two strands.
        /// </summary>
        public IEnumerable<BrushHair> Strands
        {
            get
            {
                switch (GroupletType)
                {
                    case BrushHairGroupletType.UnpairedGrouplet:
                        yield return UnpairedGrouplet.Hair;
                        break;
                    case BrushHairGroupletType.PairedGrouplet:
                        // The paired accessor is read once so that both yields come from the same
                        // grouplet and its checks run only once.
                        var currentPairedGrouplet = PairedGrouplet;
                        yield return currentPairedGrouplet.Hair0;
                        yield return currentPairedGrouplet.Hair1;
                        break;
                    default:
                        throw new Exception($"Unknown BrushHairGroupletType: {GroupletType}");
                }
            }
        }

        /// <summary>
        /// Id and TransferElementInfo are assigned as they are, not cloned. Only the body selected
        /// by GroupletType is deep-cloned, and the clone's other body field stays null.
        /// </summary>
        public BrushHairGrouplet CloneSpecificDeep()
        {
            var clone = new BrushHairGrouplet();
            clone.Id = Id;
            clone.TransferElementInfo = TransferElementInfo;
            clone.GroupletType = GroupletType;

            switch (GroupletType)
            {
                case BrushHairGroupletType.UnpairedGrouplet:
                    clone.unpairedGrouplet = unpairedGrouplet.CloneSpecificDeep();
                    break;
                case BrushHairGroupletType.PairedGrouplet:
                    clone.pairedGrouplet = pairedGrouplet.CloneSpecificDeep();
                    break;
                default:
                    throw new Exception($"Unknown BrushHairGroupletType: {GroupletType}");
            }

            return clone;
        }
        
        /// <summary>
        /// Goes through the private constructor and then FromProtobuf; an exception from
        /// FromProtobuf propagates, so no half-built instance is returned.
        /// </summary>
        public static BrushHairGrouplet CreateFromProtobuf(int schemaVersion, Protobuf.Specifics.BrushHairGrouplet serialized)
        {
            var hairGrouplet = new BrushHairGrouplet();
            hairGrouplet.FromProtobuf(schemaVersion, serialized);
            return hairGrouplet;
        }
        
        /// <summary>
        /// The null check runs first so that null gets ArgumentNullException; after it,
        /// IsNullOrEmpty only rejects the empty string. transferElementInfo is not checked and may
        /// be stored as null.
        /// </summary>
        public static BrushHairGrouplet CreateUnpaired(string id, TransferElementInfo transferElementInfo, UnpairedBrushHairGrouplet unpairedGrouplet)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }
            
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("id is an empty string");
            }
            
            if (unpairedGrouplet == null)
            {
                throw new ArgumentNullException(nameof(unpairedGrouplet));
            }
            
            return new BrushHairGrouplet
            {
                Id = id,
                TransferElementInfo = transferElementInfo,
                GroupletType = BrushHairGroupletType.UnpairedGrouplet,
                unpairedGrouplet = unpairedGrouplet
            };
        }
        
        /// <summary>
        /// Same checks as CreateUnpaired, applied to the two-hair body.
        /// </summary>
        public static BrushHairGrouplet CreatePaired(string id, TransferElementInfo transferElementInfo, PairedBrushHairGrouplet pairedGrouplet)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }
            
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentException("id is an empty string");
            }
            
            if (pairedGrouplet == null)
            {
                throw new ArgumentNullException(nameof(pairedGrouplet));
            }

            return new BrushHairGrouplet
            {
                Id = id,
                TransferElementInfo = transferElementInfo,
                GroupletType = BrushHairGroupletType.PairedGrouplet,
                pairedGrouplet = pairedGrouplet
            };
        }

        public Protobuf.Specifics.BrushHairGrouplet ToProtobuf()
        {
            var protobuf = new Protobuf.Specifics.BrushHairGrouplet();
            protobuf.Id = Id;
            protobuf.TransferElementInfo = TransferElementInfo.ToOptionalProtobuf();
            // The body goes into the oneof field that matches GroupletType, and setting one member
            // of a protobuf oneof leaves the other unset.
            switch (GroupletType)
            {
                case BrushHairGroupletType.UnpairedGrouplet:
                    protobuf.UnpairedBrushHairGrouplet = unpairedGrouplet.ToProtobuf();
                    break;
                case BrushHairGroupletType.PairedGrouplet:
                    protobuf.PairedBrushHairGrouplet = pairedGrouplet.ToProtobuf();
                    break;
                default:
                    throw new Exception($"Unknown BrushHairGroupletType: {GroupletType}");
            }
            return protobuf;
        }

        /// <summary>
        /// Id and TransferElementInfo are overwritten before the body is checked, so a message with
        /// no body throws after those two have already changed. The previous body field is not
        /// cleared, but on success GroupletType is reassigned, which keeps that field unreachable.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.BrushHairGrouplet serialized)
        {
            Id = serialized.Id;
            TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            switch (serialized.BrushHairBodyCase)
            {
                case Protobuf.Specifics.BrushHairGrouplet.BrushHairBodyOneofCase.None:
                    throw new Exception($"Body does not exist");
                case Protobuf.Specifics.BrushHairGrouplet.BrushHairBodyOneofCase.UnpairedBrushHairGrouplet:
                    GroupletType = BrushHairGroupletType.UnpairedGrouplet;
                    unpairedGrouplet = new UnpairedBrushHairGrouplet();
                    unpairedGrouplet.FromProtobuf(schemaVersion, serialized.UnpairedBrushHairGrouplet);
                    break;
                case Protobuf.Specifics.BrushHairGrouplet.BrushHairBodyOneofCase.PairedBrushHairGrouplet:
                    GroupletType = BrushHairGroupletType.PairedGrouplet;
                    pairedGrouplet = new PairedBrushHairGrouplet();
                    pairedGrouplet.FromProtobuf(schemaVersion, serialized.PairedBrushHairGrouplet);
                    break;
                default:
                    throw new Exception($"Unknown BrushHairGrouplet.BrushHairBodyOneofCase: {serialized.BrushHairBodyCase}");
            }
        }
    }
}
