/*
 * Holds a recipe's shared or transferred origin info and optional name override, plus the
 * skeleton, avatar and pose set resolved from asset storage. Only SharedElementInfo,
 * TransferElementInfo and NameOverride are serialized. After FromProtobuf the asset-derived
 * properties stay unset until RestoreAssets looks them up again, following the chain from shared
 * recipe to base model definition, then to skeleton, avatar and pose set. CreateWithSharedRecipe
 * walks the same chain starting from a SharedRecipe the caller already has.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Common.Types;

namespace CyveZo.Common.SpecificTypes
{
	public sealed class SpecificRecipe : IProtobufConvertibleObject<Protobuf.Specifics.SpecificRecipe>
	{
		public SharedElementInfo SharedElementInfo { get; set; }

		public TransferElementInfo TransferElementInfo { get; set; }

		public Protobuf.LocalizedString NameOverride { get; set; }

		public UnresolvedSkeleton BaseSkeleton { get; private set; }

		public Avatar Avatar { get; private set; }

		public BoneTransformPoseSet BoneTransformPoseSet { get; private set; }

		/// <summary>
		/// sharedRecipeId becomes SharedElementId and is stored with the shared recipe's
		/// ResourceName. The SharedElementInfo constructor throws if either is null.
		/// </summary>
		public static SpecificRecipe CreateWithSharedRecipe(RestorationInfo restorationInfo, string sharedRecipeId, SharedRecipe sharedRecipe)
		{
			var specificRecipe = new SpecificRecipe
			{
				SharedElementInfo = new SharedElementInfo(sharedRecipeId, sharedRecipe.ResourceName),
				TransferElementInfo = null,
				NameOverride = null,
			};

			var baseModelDefinitionId = sharedRecipe.BaseModelDefinitionId;
			var baseModelDefinition = restorationInfo.AssetStorage.GetAsset<BaseModelDefinition, Protobuf.BaseModelDefinition>(baseModelDefinitionId);

			var skeletonId = baseModelDefinition.SkeletonId;
			var skeletonAsset = restorationInfo.AssetStorage.GetAsset<SkeletonAsset, Protobuf.SkeletonAsset>(skeletonId);

			// The skeleton, avatar and pose set are asset objects held by reference, not copied.
			specificRecipe.BaseSkeleton = skeletonAsset.Skeleton;

			specificRecipe.Avatar = restorationInfo.AssetStorage.GetAsset<Avatar, Protobuf.Avatar>(baseModelDefinition.AvatarId);

			specificRecipe.BoneTransformPoseSet = restorationInfo.AssetStorage.GetAsset<BoneTransformPoseSet, Protobuf.BoneTransformPoseSet>(baseModelDefinition.BoneTransformPoseSetId);

			return specificRecipe;
		}

		/// <summary>
		/// Requires SharedElementInfo to be set.
		/// </summary>
		public void UpdateAssets(AssetUpdateInfo updateInfo)
		{
			// Replaces SharedElementId with the updated id for the same ResourceName, which is the
			// id RestoreAssets then loads the SharedRecipe by.
			SharedElementInfo.UpdateAssets(updateInfo);
		}

		public SpecificRecipe CloneSpecificDeep()
		{
			return new SpecificRecipe
			{
				SharedElementInfo = SharedElementInfo?.CloneSpecificDeep(),
				TransferElementInfo = TransferElementInfo?.CloneSpecificDeep(),

				// These are object references, however, treat them as value objects because all of them are treated as immutable
				NameOverride = NameOverride == null ? null : new Protobuf.LocalizedString(NameOverride),
				BaseSkeleton = BaseSkeleton,
				Avatar = Avatar,
				BoneTransformPoseSet = BoneTransformPoseSet,
			};
		}

		public Protobuf.Specifics.SpecificRecipe ToProtobuf()
		{
			Protobuf.Specifics.SpecificRecipe serialized = new Protobuf.Specifics.SpecificRecipe();

			// A null info is written as a cleared optional body, because the extension methods
			// accept a null receiver.
			serialized.SharedElementInfo = SharedElementInfo.ToOptionalProtobuf();
			serialized.TransferElementInfo = TransferElementInfo.ToOptionalProtobuf();
			// The wrapper is always written, so readers tell "no name" by its Body rather than by
			// a missing wrapper.
			serialized.NameOverride = new Protobuf.OptionalLocalizedString();
			serialized.NameOverride.Body = NameOverride;

			return serialized;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SpecificRecipe serialized)
		{
			SharedElementInfo = serialized.SharedElementInfo.ToOptionalObject(schemaVersion);
			TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
			// Relies on the NameOverride wrapper being present, as ToProtobuf always writes it;
			// Body is null when no name was set.
			NameOverride = serialized.NameOverride.Body;
		}

		/// <summary>
		/// Requires SharedElementInfo to be set. Re-derives BaseSkeleton, Avatar and
		/// BoneTransformPoseSet from it and overwrites any current values.
		/// </summary>
		public void RestoreAssets(RestorationInfo restorationInfo)
		{
			// SharedElementId is used directly as the asset id of the SharedRecipe.
			var sharedRecipe = restorationInfo.AssetStorage.GetAsset<SharedRecipe, Protobuf.SharedRecipe>(SharedElementInfo.SharedElementId);
			var baseModelDefinition = restorationInfo.AssetStorage.GetAsset<BaseModelDefinition, Protobuf.BaseModelDefinition>(sharedRecipe.BaseModelDefinitionId);
			var skeletonAsset = restorationInfo.AssetStorage.GetAsset<SkeletonAsset, Protobuf.SkeletonAsset>(baseModelDefinition.SkeletonId);
			BaseSkeleton = skeletonAsset.Skeleton;
			Avatar = restorationInfo.AssetStorage.GetAsset<Avatar, Protobuf.Avatar>(baseModelDefinition.AvatarId);
			BoneTransformPoseSet = restorationInfo.AssetStorage.GetAsset<BoneTransformPoseSet, Protobuf.BoneTransformPoseSet>(baseModelDefinition.BoneTransformPoseSetId);
		}
	}
}
