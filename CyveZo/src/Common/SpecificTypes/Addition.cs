/*
 * Keeps an AdditionalSkeleton and a Hair together and hands empty creation, deep cloning and
 * protobuf conversion to each part in turn. It adds no logic beyond keeping the two parts paired.
 */
using CyveZo.Common.Types;
using Protobuf = CyveZo.Protobuf;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Addition : IProtobufConvertibleObject<Protobuf.Specifics.Addition>
    {
        public AdditionalSkeleton Skeleton { get; set; }
        public Hair Hair { get; set; }

        public static Addition CreateEmpty()
        {
            return new Addition
            {
                Skeleton = AdditionalSkeleton.CreateEmpty(),
                Hair = Hair.CreateEmpty(),
            };
        }

        /// <summary>
        /// Expects both parts to be non-null, as CreateEmpty or FromProtobuf leaves them. A plain
        /// new Addition has null parts, and this call would then throw.
        /// </summary>
        internal Addition CloneSpecificDeep()
        {
            return new Addition
            {
                Skeleton = this.Skeleton.CloneSpecificDeep(),
                Hair = this.Hair.CloneSpecificDeep(),
            };
        }

        public Protobuf.Specifics.Addition ToProtobuf()
        {
            return new Protobuf.Specifics.Addition
            {
                Skeleton = this.Skeleton.ToProtobuf(),
                Hair = this.Hair.ToProtobuf(),
            };
        }

        /// <summary>
        /// Replaces both parts with fresh instances, which discards their previous contents, and
        /// gives each part the same schemaVersion.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Addition serialized)
        {
            Skeleton = new AdditionalSkeleton();
            Skeleton.FromProtobuf(schemaVersion, serialized.Skeleton);
            Hair = new Hair();
            Hair.FromProtobuf(schemaVersion, serialized.Hair);
        }
    }
}
