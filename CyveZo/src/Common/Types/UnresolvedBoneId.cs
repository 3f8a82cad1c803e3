/*
 * Bone name string that may carry additionalPrefix: the constructor detects the prefix and
 * remembers the rest, and the conversions either add the prefix or turn the id into a resolved
 * one. Additional ids are rewritten with a transferable id when resolved; ordinary ids keep their
 * value.
 */
using System;
using CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    public sealed class UnresolvedBoneId : PrimitiveWrapper<string>
    {
        private UnresolvedBoneId() { }

        public UnresolvedBoneId(string val) : base(val)
        {
            // With val "$Additional:Hair", IsAdditional is true and additionalUnprefixed is
            // "Hair"; a null val throws at StartsWith.
            IsAdditional = val.StartsWith(additionalPrefix);
            if (IsAdditional)
            {
                additionalUnprefixed = val.Remove(0, additionalPrefix.Length);
            }
        }

        public const string additionalPrefix = "$Additional:";
        private string additionalUnprefixed;

        public bool IsAdditional { get; }

        public UnresolvedBoneId MakeAdditional()
        {
            if (IsAdditional)
                throw new InvalidOperationException("BoneId: " + Value + " is already marked as additional");
            return new UnresolvedBoneId(additionalPrefix + Value);
        }

        public ResolvedBoneId ToResolvedNonAdditional()
        {
            if (IsAdditional)
                throw new InvalidOperationException("BoneId: " + Value + " is additional");
            return new ResolvedBoneId(Value);
        }

        public ResolvedBoneId ToResolvedAdditional(string transferableId)
        {
            // The transferable id is required even for ordinary ids, which pass through unchanged.
            if (string.IsNullOrEmpty(transferableId))
            {
                throw new ArgumentException("transferableId is null or empty");
            }
            if (IsAdditional)
            {
                // With transferableId "abc" and id "$Additional:Hair", the resolved id is
                // "abc_Hair".
                return new ResolvedBoneId(transferableId + "_" + additionalUnprefixed);
            }
            else
            {
                return new ResolvedBoneId(Value);
            }
        }
    }
}
