/*
 * Describes one synthesized blend shape and converts it to and from its protobuf message. The
 * description holds a public key, an internal key, two flags, the weighted base shapes it mixes
 * and the other synthesized shapes it builds on. Base sources sit in an OrderedDictionary keyed by
 * each source's BaseCompatKey and are filled with AddLast, so ToProtobuf writes them back in the
 * order they were given. IsRequiredByEditMode does not pass through protobuf: ToProtobuf leaves it
 * out, and both the deserializing constructor and FromProtobuf set it to false. CloneDeep builds
 * its copy through the first constructor and clones every source.
 */
using System.Linq;
using System.Collections.Generic;

using VRoid = CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// 複数のBlendShapeを合成して新しいBlendShapeとして公開するために使う
    /// </summary>
    public sealed class BlendShapeSynthesizedKey : IProtobufConvertibleObject<VRoid.BlendShapeSynthesizedKey>
    {
        /// <summary>
        /// VRModel間で使われるInstantiateされた時と，Modeler上で使われる正規化された状態とで同じ，
        /// VRoidSDK内で一意なkey．
        /// </summary>
        public string CompatKey { get; set; }

        /// <summary>
        /// Exporter/Importer上での一意になるように非公開している物理的なkey．
        /// </summary>
        public string PhysicalKey { get; set; }

        /// <summary>
        /// Exportする際にcompatKeyを出力するkeyに含めるか
        /// 
        /// ２段階の合成を行う際に中間で作製したkeyは公開する必要がないので，それをあらわすフラグ
        /// </summary>
        public bool IsExported { get; set; }

        /// <summary>
        /// 編集モードで利用されるkeyであるか
        /// 
        /// Modelerで作製された状態で利用しないblendShapeが選択できてしまう(もしくは小数点以下が作れてしまう)ことを防ぐフラグ．
        /// </summary>
        public bool IsRequiredByEditMode { get; set; }

        /// <summary>
        /// base blendshape sources to synthesize this synthesized blendshape
        /// </summary>
        public OrderedDictionary<string, BlendShapeSynthesizedKeyBaseSource> BaseSources { get; set; }

        /// <summary>
        /// synthesized blendshape sources to synthesize this synthesized blendshape
        /// </summary>
        public BlendShapeSynthesizedKeySynthesizedSource[] SynthesizedSources { get; set; }

        /// <summary>
        /// Builds a key from values already in memory. baseSources is enumerated once, and
        /// synthesizedSources is copied into a new array, so later changes to the caller's
        /// sequences do not reach this object. The source objects themselves are stored as given;
        /// CloneDeep clones them before calling here.
        /// </summary>
        public BlendShapeSynthesizedKey(
            string compatKey,
            string physicalKey,
            bool isExported,
            bool isRequiredByEditMode,
            IEnumerable<BlendShapeSynthesizedKeyBaseSource> baseSources,
            IEnumerable<BlendShapeSynthesizedKeySynthesizedSource> synthesizedSources)
        {
            CompatKey = compatKey;
            PhysicalKey = physicalKey;
            IsExported = isExported;
            IsRequiredByEditMode = isRequiredByEditMode;

            // Each instance gets a fresh dictionary, and each source is stored under its own
            // BaseCompatKey in the order given.
            BaseSources = new OrderedDictionary<string, BlendShapeSynthesizedKeyBaseSource>();
            foreach (var baseSource in baseSources)
            {
                BaseSources.AddLast(baseSource.BaseCompatKey, baseSource);
            }

            SynthesizedSources = synthesizedSources.ToArray();
        }

        /// <summary>
        /// Deserializing constructor that does the same work as FromProtobuf and passes
        /// schemaVersion on to every source it creates.
        /// </summary>
        public BlendShapeSynthesizedKey(int schemaVersion, VRoid.BlendShapeSynthesizedKey serialized)
        {
            CompatKey = serialized.CompatKey;
            PhysicalKey = serialized.PhysicalKey;
            IsExported = serialized.IsExported;
            // This flag is not part of the protobuf message, so a deserialized key always starts
            // with it false.
            IsRequiredByEditMode = false;
            BaseSources = new OrderedDictionary<string, BlendShapeSynthesizedKeyBaseSource>();
            foreach (var baseSource in serialized.BaseSources.Select(s => new BlendShapeSynthesizedKeyBaseSource(schemaVersion, s)))
            {
                BaseSources.AddLast(baseSource.BaseCompatKey, baseSource);
            }

            SynthesizedSources = serialized.SynthesizedSources
                .Select(synthesizedSource => new BlendShapeSynthesizedKeySynthesizedSource(schemaVersion, synthesizedSource))
                .ToArray();
        }

        /// <summary>
        /// Each base and synthesized source is cloned before being passed on, so the copy shares no
        /// source objects with this key; the key strings are immutable and are shared as they are.
        /// </summary>
        public BlendShapeSynthesizedKey CloneDeep()
        {
            return new BlendShapeSynthesizedKey(
                CompatKey,
                PhysicalKey,
                IsExported,
                IsRequiredByEditMode,
                BaseSources.Values.Select(baseSource => baseSource.CloneDeep()),
                SynthesizedSources.Select(synthesizedSource => synthesizedSource.CloneDeep()));
        }

        /// <summary>
        /// Repeated fields of a generated protobuf message are read-only collections, so the
        /// initializer sets only the three scalars and the sources are added with AddRange
        /// afterwards. Base sources follow the dictionary's insertion order.
        /// </summary>
        public VRoid.BlendShapeSynthesizedKey ToProtobuf()
        {
            var proto = new VRoid.BlendShapeSynthesizedKey
            {
                CompatKey = CompatKey,
                PhysicalKey = PhysicalKey,
                IsExported = IsExported,
            };
            proto.BaseSources.AddRange(BaseSources.Values.Select(baseSource => baseSource.ToProtobuf()));
            proto.SynthesizedSources.AddRange(SynthesizedSources.Select(synthesizedSource => synthesizedSource.ToProtobuf()));
            return proto;
        }

        /// <summary>
        /// Overwrites every field in place instead of merging. The old BaseSources dictionary and
        /// SynthesizedSources array are replaced, and IsRequiredByEditMode drops back to false.
        /// </summary>
        public void FromProtobuf(int schemaVersion, VRoid.BlendShapeSynthesizedKey serialized)
        {
            CompatKey = serialized.CompatKey;
            PhysicalKey = serialized.PhysicalKey;
            IsExported = serialized.IsExported;
            IsRequiredByEditMode = false;
            BaseSources = new OrderedDictionary<string, BlendShapeSynthesizedKeyBaseSource>();
            foreach (var baseSource in serialized.BaseSources.Select(s => new BlendShapeSynthesizedKeyBaseSource(schemaVersion, s)))
            {
                BaseSources.AddLast(baseSource.BaseCompatKey, baseSource);
            }

            SynthesizedSources = serialized.SynthesizedSources
                .Select(synthesizedSource => new BlendShapeSynthesizedKeySynthesizedSource(schemaVersion, synthesizedSource))
                .ToArray();
        }
    }
}
