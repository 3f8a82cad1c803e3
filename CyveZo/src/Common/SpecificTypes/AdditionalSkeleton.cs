/*
 * Holds an optional PartOrigin and a map from string keys to UnresolvedSkeleton entries, and
 * converts both to and from protobuf. The map is converted entry by entry, with each value
 * handling its own conversion. PartOrigin goes through the optional helpers because it may be
 * null, as the null-conditional clone shows.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;
using ProtobufAdditionalSkeleton = CyveZo.Protobuf.Specifics.AdditionalSkeleton;
using ProtobufSkeleton = CyveZo.Protobuf.Skeleton;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class AdditionalSkeleton : IProtobufConvertibleObject<ProtobufAdditionalSkeleton>
    {
        private PartOrigin partOrigin;

        public PartOrigin PartOrigin
        {
            get { return partOrigin; }
            set { partOrigin = value; }
        }

        public Dictionary<string, UnresolvedSkeleton> Skeletons
        {
            get { return skeletons; }
        }

        /// <summary>
        /// Starts empty on construction. Skeletons hands out this same dictionary, so edits made
        /// through it change this instance.
        /// </summary>
        private Dictionary<string, UnresolvedSkeleton> skeletons = new Dictionary<string,UnresolvedSkeleton>();

        public static AdditionalSkeleton CreateEmpty()
        {
            return new AdditionalSkeleton();
        }

        public AdditionalSkeleton CloneSpecificDeep()
        {
            // Sets the private fields directly because Skeletons has no setter. Each value is
            // cloned, so the copy shares no skeleton with the source.
            return new AdditionalSkeleton
            {
                partOrigin = partOrigin?.CloneDeep(),
                skeletons = skeletons.ToDictionary(
                    pair => pair.Key,
                    pair => pair.Value.CloneDeep()
                )
            };
        }

        public ProtobufAdditionalSkeleton ToProtobuf()
        {
            var protobuf = new ProtobufAdditionalSkeleton();
            protobuf.PartOrigin = PartOrigin.ToOptionalProtobuf();

            foreach (var keyValue in skeletons)
            {
                protobuf.Skeletons.Add(keyValue.Key, keyValue.Value.ToProtobuf());
            }

            return protobuf;
        }

        public void FromProtobuf(int schemaVersion, ProtobufAdditionalSkeleton serialized)
        {
            partOrigin = serialized.PartOrigin.ToOptionalObject(schemaVersion);

            // Adds to the existing map without clearing it, so call this on a fresh instance. A
            // key that is already present makes Dictionary.Add throw ArgumentException.
            foreach (var keyValue in serialized.Skeletons)
            {
                var skeleton = new UnresolvedSkeleton();
                skeleton.FromProtobuf(schemaVersion, keyValue.Value);
                skeletons.Add(keyValue.Key, skeleton);
            }
        }
    }
}
