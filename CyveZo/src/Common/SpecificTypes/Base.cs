/*
 * Holds three keyed collections (part groups, mesh overrides and blend-shape overrides) and
 * converts them to and from a protobuf message. Part groups are always keyed by their own Id,
 * while the two override maps are keyed by whatever string the caller or the serialized map
 * supplies. CloneSpecificDeep copies every entry through each value's own clone method.
 * UpdateAssets and RestoreAssets pass only through part groups and leave the override maps
 * untouched. FromProtobuf adds to the existing dictionaries instead of replacing them, so it
 * expects an empty instance such as one from the constructor or CreateEmpty.
 */
using System.Collections.Generic;
using System.Linq;

using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Base : IProtobufConvertibleObject<Protobuf.Specifics.Base>
    {
        /// <summary>
        /// These properties return the live dictionaries, so changes made through them alter this
        /// object directly; a part group added through PartGroups is not checked against its Id,
        /// unlike one added by AddPartGroup.
        /// </summary>
        public IDictionary<string, PartGroup> PartGroups => partGroups;
        public IDictionary<string, MeshOverride> MeshOverrides => meshOverrides;
        public IDictionary<string, BlendShapeOverride> BlendShapeOverrides => blendShapeOverrides;

        Dictionary<string, PartGroup> partGroups;
        Dictionary<string, MeshOverride> meshOverrides;
        Dictionary<string, BlendShapeOverride> blendShapeOverrides;

        public Base()
        {
            partGroups = new Dictionary<string, PartGroup>();
            meshOverrides = new Dictionary<string, MeshOverride>();
            blendShapeOverrides = new Dictionary<string, BlendShapeOverride>();
        }

        public static Base CreateEmpty()
        {
            return new Base();
        }

        public static Base CreateWithSharedRecipe(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SharedRecipe sharedRecipe
        )
        {
            var base_ = new Base();

            // One part group is built per recipe id, in the recipe's order; if two of the built
            // groups report the same Id, AddPartGroup throws and the partly filled Base is never
            // returned.
            foreach (var partGroupId in sharedRecipe.PartGroupIds)
            {
                base_.AddNewPartGroupWithId(restorationInfo, common, reproductiveRandomIdGenerator, partGroupId);
            }

            return base_;
        }

        /// <summary>
        /// Builds the group from an asset id and stores it under the Id the group itself reports,
        /// which is not necessarily partGroupId.
        /// </summary>
        public void AddNewPartGroupWithId(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string partGroupId
        )
        {
            var partGroup = PartGroup.CreateWithAssetId(restorationInfo, common, reproductiveRandomIdGenerator, partGroupId);
            AddPartGroup(partGroup);
        }

        /// <summary>
        /// Same path as AddNewPartGroupWithId, but the group is built with one material override
        /// set up, and the ids of that override are handed back to the caller through
        /// materialOverrideIdInfo.
        /// </summary>
        public void AddNewPartGroupOverridingOneMaterial(
            RestorationInfo restorationInfo,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            Common common,
            string assetId,
            string partMergeKey,
            string submeshKey,
            Material.MaterialOverrideInitialValue materialOverrideInitialValue,
            out Material.MaterialOverrideIdInfo materialOverrideIdInfo
        )
        {
            var partGroup = PartGroup.CreateOverridingOneMaterialWithAssetId(
                restorationInfo,
                common,
                reproductiveRandomIdGenerator,
                assetId,
                partMergeKey,
                submeshKey,
                materialOverrideInitialValue,
                out materialOverrideIdInfo
            );
            AddPartGroup(partGroup);
        }

        void AddPartGroup(PartGroup partGroup)
        {
            // Dictionary.Add throws ArgumentException when a group with the same Id is already
            // present, instead of overwriting it.
            partGroups.Add(partGroup.Id, partGroup);
        }

        public Base CloneSpecificDeep()
        {
            // The constructor first creates empty dictionaries, and the initializer then replaces
            // them; keys are reused as they are, since strings are immutable, while every value is
            // cloned.
            return new Base
            {
                partGroups = partGroups
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.CloneSpecificDeep()
                    ),
                meshOverrides = meshOverrides
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.CloneDeep()
                    ),
                blendShapeOverrides = blendShapeOverrides
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.CloneSpecificDeep()
                    ),
            };
        }

        public Protobuf.Specifics.Base ToProtobuf()
        {
            var serialized = new Protobuf.Specifics.Base();

            // Part groups are written as a plain list without their keys, because FromProtobuf
            // rebuilds each key from the group's Id; the two override maps keep their keys.
            foreach (var partGroup in partGroups.Values)
            {
                serialized.PartGroups.Add(partGroup.ToProtobuf());
            }

            foreach (var pair in meshOverrides)
            {
                serialized.MeshOverrides.Add(pair.Key, pair.Value.ToProtobuf());
            }

            foreach (var pair in blendShapeOverrides)
            {
                serialized.BlendShapeOverrides.Add(pair.Key, pair.Value.ToProtobuf());
            }

            return serialized;
        }

        /// <summary>
        /// An Id or key that is already present, or that appears twice in the message, makes Add
        /// throw partway through, and the entries added before it remain.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Base serialized)
        {
            foreach (var serializedPartGroup in serialized.PartGroups)
            {
                var partGroup = new PartGroup();
                partGroup.FromProtobuf(schemaVersion, serializedPartGroup);

                partGroups.Add(partGroup.Id, partGroup);
            }

            foreach (var serializedPair in serialized.MeshOverrides)
            {
                var meshOverride = new MeshOverride();
                meshOverride.FromProtobuf(schemaVersion, serializedPair.Value);

                meshOverrides.Add(serializedPair.Key, meshOverride);
            }

            foreach (var serializedPair in serialized.BlendShapeOverrides)
            {
                var blendShapeOverride = new BlendShapeOverride();
                blendShapeOverride.FromProtobuf(schemaVersion, serializedPair.Value);

                blendShapeOverrides.Add(serializedPair.Key, blendShapeOverride);
            }
        }

        /// <summary>
        /// Only part groups receive the update; mesh and blend-shape overrides are not visited
        /// here.
        /// </summary>
        public void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            foreach (var partGroup in partGroups.Values)
            {
                partGroup.UpdateAssets(updateInfo);
            }
        }

        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            foreach (var partGroup in partGroups.Values)
            {
                partGroup.RestoreAssets(restorationInfo);
            }
        }
    }
}
