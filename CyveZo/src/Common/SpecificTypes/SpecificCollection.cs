/*
 * Bundles the Common, Base, Addition, Global and Blob sections with an optional
 * TransferElementInfo. It builds them empty or from a shared recipe, deep clones them, runs asset
 * update and restore passes, and converts them to and from protobuf. GetParameter reads current
 * values for transferable group elements from Global and Common. The hair methods duplicate or
 * convert hair groups inside Addition, passing Blob and Common so copied data and values land in
 * the same collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Editing;
using CyveZo.Restorable;

namespace CyveZo.Common.SpecificTypes
{
	public sealed class SpecificCollection : IProtobufConvertibleObject<Protobuf.Specifics.SpecificCollection> {
		public TransferElementInfo TransferElementInfo { get; set; }
		public Common Common { get; set; }
		public Base Base { get; set; }
		public Addition Addition { get; set; }
		public Global Global { get; set; }
		public Blob Blob { get; set; }

		/// <summary>
		/// TransferElementInfo starts as null and every section starts empty.
		/// </summary>
		public static SpecificCollection CreateEmpty() {
			return new SpecificCollection {
				TransferElementInfo = null,
				Common = SpecificTypes.Common.CreateEmpty(),
				Base = SpecificTypes.Base.CreateEmpty(),
				Addition = SpecificTypes.Addition.CreateEmpty(),
				Global = SpecificTypes.Global.CreateEmpty(),
				Blob = SpecificTypes.Blob.CreateEmpty(),
			};
		}

		public static SpecificCollection CreateBaseWithSharedRecipe(RestorationInfo restorationInfo,
				ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
				SharedRecipe sharedRecipe) {
			// Common is created first because Base and Global are built afterwards and receive
			// collection.Common as an argument.
			var collection = new SpecificCollection {
				TransferElementInfo = null,
				Common = SpecificTypes.Common.CreateEmpty(),
			};

			collection.Base = SpecificTypes.Base.CreateWithSharedRecipe(restorationInfo, collection.Common, reproductiveRandomIdGenerator, sharedRecipe);
			collection.Addition = SpecificTypes.Addition.CreateEmpty();
			collection.Global = SpecificTypes.Global.CreateWithSharedRecipe(restorationInfo, collection.Common, reproductiveRandomIdGenerator, sharedRecipe);
			collection.Blob = SpecificTypes.Blob.CreateEmpty();

			return collection;
		}

		/// <summary>
		/// Every section is deep cloned, but TransferElementInfo is shared by reference.
		/// </summary>
		public SpecificCollection CloneSpecificDeep() {
			return new SpecificCollection {
				TransferElementInfo = TransferElementInfo,
				Common = Common.CloneSpecificDeep(),
				Base = Base.CloneSpecificDeep(),
				Addition = Addition.CloneSpecificDeep(),
				Global = Global.CloneSpecificDeep(),
				Blob = Blob.CloneSpecificDeep()
			};
		}

		/// <summary>
		/// Addition and Blob take no part in the asset update. The sections are updated in the
		/// order Base, Common, Global.
		/// </summary>
		public void UpdateAssets(AssetUpdateInfo updateInfo) {
			Base.UpdateAssets(updateInfo);
			Common.UpdateAssets(updateInfo);
			Global.UpdateAssets(updateInfo);
		}

		/// <summary>
		/// Only Base and Common are restored here.
		/// </summary>
		public void RestoreAssets(RestorationInfo restorationInfo) {
			Base.RestoreAssets(restorationInfo);
			Common.RestoreAssets(restorationInfo);
		}

		/// <summary>
		/// For a missing value it logs a warning and returns a fallback instead of throwing. Bone
		/// transforms fall back to 0f, blend shapes to 0f, and colors to
		/// default(UnityEngine.Color), which is (0, 0, 0, 0). Unsupported element types throw.
		/// </summary>
		public TransferableGroupParameterInfo GetParameter(CyveZo.Common.TransferableTypes.TransferableGroupEditableElement element) {
			var elementType = element.Type;
			switch (elementType) {
				case CyveZo.Common.TransferableTypes.TransferableGroupEditableElementType.BoneTransform:
					var boneTransformParameterValue = 0f;
					// When the key is missing, TryGetValue sets the out value to 0f, so the
					// fallback is 0f.
					if (!Global.BoneTransformParameters.TryGetValue(element.BoneTransformElement.Key, out boneTransformParameterValue)) {
						Debug.LogWarningFormat("Parameter does not exist: {0}", element.BoneTransformElement.Key);
					}
					return TransferableGroupParameterInfo.CreateBoneTransform(element, boneTransformParameterValue);
				case CyveZo.Common.TransferableTypes.TransferableGroupEditableElementType.BlendShapeTransform:
					Float blendShapeFloat = null;
					if (!Common.Floats.TryGetValue(element.BlendShapeTransformElement.FloatId, out blendShapeFloat)) {
						Debug.LogWarningFormat("Parameter does not exist: {0}", element.BlendShapeTransformElement.FloatId);
					}
					// A missing Float leaves blendShapeFloat null, so the expression yields 0f.
					return TransferableGroupParameterInfo.CreateBlendShapeTransform(element, blendShapeFloat?.Value ?? 0f);
				case CyveZo.Common.TransferableTypes.TransferableGroupEditableElementType.Color:
					// A missing color also logs, and the default color value is used.
					Color colorOut = null;
					if (!Common.Colors.TryGetValue(element.ColorElement.ColorId, out colorOut)) {
						Debug.LogWarningFormat("Parameter does not exist: {0}", element.ColorElement.ColorId);
					}
					return TransferableGroupParameterInfo.CreateColor(element, colorOut != null ? colorOut.Value : default);
				default:
					throw new InvalidOperationException($"elementType: {element.Type} not supported");
			}
		}

		public Protobuf.Specifics.SpecificCollection ToProtobuf() {
			return new Protobuf.Specifics.SpecificCollection {
				TransferElementInfo = TransferElementInfo.ToOptionalProtobuf(),
				Common = Common.ToProtobuf(),
				Base = Base.ToProtobuf(),
				Addition = Addition.ToProtobuf(),
				Global = Global.ToProtobuf(),
				Blob = Blob.ToProtobuf()
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SpecificCollection serialized) {
			// Delegates to the overload below with an empty modelType.
			FromProtobuf(schemaVersion, serialized, "");
		}

		/// <summary>
		/// Every section is replaced by a newly constructed one, so nothing from the previous state
		/// survives. Global is the only section that receives modelType.
		/// </summary>
		public void FromProtobuf(int schemaVersion, Protobuf.Specifics.SpecificCollection serialized, string modelType) {
			TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
			Common = new Common();
			Common.FromProtobuf(schemaVersion, serialized.Common);
			Base = new Base();
			Base.FromProtobuf(schemaVersion, serialized.Base);
			Addition = new Addition();
			Addition.FromProtobuf(schemaVersion, serialized.Addition);
			Global = SpecificTypes.Global.CreateEmpty();
			Global.FromProtobuf(schemaVersion, serialized.Global, modelType);
			Blob = new Blob();
			Blob.FromProtobuf(schemaVersion, serialized.Blob);
		}

		internal string DuplicateProceduralHairGroup(ProceduralHairGroupPath proceduralHairGroupPath) {
			// The duplicate's data is written into this collection's own Blob and Common.
			var newProceduralHairGroup = Addition.Hair.HairGroups[proceduralHairGroupPath.HairGroupId].ProceduralHairGroup.Duplicate(Blob, Common);
			// The new group is appended after every existing group under its new id.
			Addition.Hair.HairGroups.AddLast(newProceduralHairGroup.Id, HairGroup.CreateProceduralHairGroup(newProceduralHairGroup));
			return newProceduralHairGroup.Id;
		}

		internal string DuplicateBrushHairGroup(BrushHairGroupPath brushHairGroupPath) {
			var newBrushHairGroup = Addition.Hair.HairGroups[brushHairGroupPath.HairGroupId].BrushHairGroup.Duplicate(Blob, Common);
			Addition.Hair.HairGroups.AddLast(newBrushHairGroup.Id, HairGroup.CreateBrushHairGroup(newBrushHairGroup));
			return newBrushHairGroup.Id;
		}

		internal string DuplicateBrushHairStrand(BrushHairStrandPath brushHairStrandPath) {
			// The strand is copied within the same brush group, and the new strand's id is
			// returned.
			return Addition.Hair.HairGroups[brushHairStrandPath.HairGroupId].BrushHairGroup.DuplicateStrand(Blob, Common, brushHairStrandPath.HairStrandId).Id;
		}

		internal string ConvertProceduralHairGroupToBrushHairGroup(ProceduralHairGroupPath proceduralHairGroupPath) {
			var converted =
				Addition.Hair.HairGroups[proceduralHairGroupPath.HairGroupId].ProceduralHairGroup.ConvertToBrush(Blob, Common);
			// The converted group replaces the original, but AddLast places it at the end instead
			// of at the original's position.
			Addition.Hair.HairGroups.Remove(proceduralHairGroupPath.HairGroupId);
			Addition.Hair.HairGroups.AddLast(converted.Id, HairGroup.CreateBrushHairGroup(converted));
			return converted.Id;
		}
	}
}
