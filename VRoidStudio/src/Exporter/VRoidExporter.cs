/*
 * Exports a character object as a VRM binary glTF file. ExportAsVRM moves the target to the origin
 * and builds a normalized copy of its bones. It copies VRM components onto that copy, then adds a
 * blend shape proxy from the fixed clip table and first-person and look-at components driven by
 * eye excursion limits. It also clears near-zero bone weights and can drop spring bones commented
 * "Bust" before serializing. The copy is destroyed and the original transform restored in a
 * finally block, even when export throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VRM;
using VRoidStudio.Application;
using CyveZo.Common.SpecificTypes;
using System.IO;
using UniGLTF;

namespace VRoidStudio.Exporter
{
	static class VRoidExporter
	{
		#region Clip List
		/// <summary>
		/// One row of the expression table: the VRM clip name, the face mesh blend shape names it
		/// drives, and its preset.
		/// </summary>
		struct ClipListItem
		{
			public ClipListItem(string vrmBlendShapeName, IEnumerable<string> unityBlendShapeNameList, BlendShapePreset blendShapePreset)
			{
				this.vrmBlendShapeName = vrmBlendShapeName;
				// ToArray gives the struct its own fixed array, independent of the sequence passed
				// in.
				this.unityBlendShapeNameList = unityBlendShapeNameList.ToArray();
				this.blendShapePreset = blendShapePreset;
			}

			public string vrmBlendShapeName;
			public string[] unityBlendShapeNameList;
			public BlendShapePreset blendShapePreset;
		}
		/// <summary>
		/// Each row becomes one BlendShapeClip, in this order; "Surprised" uses the Unknown preset,
		/// so under VRM it is identified only by its name.
		/// </summary>
		static readonly ClipListItem[] clipList = new ClipListItem[]
		{
			new ClipListItem("Neutral", new string[]{"Fcl_ALL_Neutral"}, BlendShapePreset.Neutral),
			new ClipListItem("A", new string[]{"Fcl_MTH_A"}, BlendShapePreset.A),
			new ClipListItem("I", new string[]{"Fcl_MTH_I"}, BlendShapePreset.I),
			new ClipListItem("U", new string[]{"Fcl_MTH_U"}, BlendShapePreset.U),
			new ClipListItem("E", new string[]{"Fcl_MTH_E"}, BlendShapePreset.E),
			new ClipListItem("O", new string[]{"Fcl_MTH_O"}, BlendShapePreset.O),
			new ClipListItem("Blink", new string[]{"Fcl_EYE_Close"}, BlendShapePreset.Blink),
			new ClipListItem("Blink_L", new string[]{"Fcl_EYE_Close_L"}, BlendShapePreset.Blink_L),
			new ClipListItem("Blink_R", new string[]{"Fcl_EYE_Close_R"}, BlendShapePreset.Blink_R),
			new ClipListItem("Angry", new string[]{"Fcl_ALL_Angry"}, BlendShapePreset.Angry),
			new ClipListItem("Fun", new string[]{"Fcl_ALL_Fun"}, BlendShapePreset.Fun),
			new ClipListItem("Joy", new string[]{"Fcl_ALL_Joy"}, BlendShapePreset.Joy),
			new ClipListItem("Sorrow", new string[]{"Fcl_ALL_Sorrow"}, BlendShapePreset.Sorrow),
			new ClipListItem("Surprised", new string[]{"Fcl_ALL_Surprised"}, BlendShapePreset.Unknown),
		};
		#endregion

		public static void ExportAsVRM(GameObject targetGameObject, string exportPath, VRM.glTF_VRM_Meta meta, Texture2D thumbnail, EyeExcursionParameters eyeExcursionInfo, bool removeBustSpringBone)
		{
			// Declared before try so the finally block can inspect Root whether or not
			// normalization was reached.
			var normalizedResult = new BoneNormalizer.NormalizedResult();
			var previewGameObjectOldPos = Vector3.zero;
			var prewiewGameObjectOldRot = Quaternion.identity;

			try
			{
				// The target sits at the origin with no rotation while the copy is built, so
				// exported positions do not carry its scene placement.
				previewGameObjectOldPos = targetGameObject.transform.position;
				prewiewGameObjectOldRot = targetGameObject.transform.rotation;
				targetGameObject.transform.position = Vector3.zero;
				targetGameObject.transform.rotation = Quaternion.identity;

				normalizedResult = BoneNormalizer.Execute(targetGameObject, false, false);

				VRMExportSettings.CopyVRMComponents(targetGameObject, normalizedResult.Root, normalizedResult.BoneMap);

				InsertBlendShapeProxy(normalizedResult.Root);
				InsertLookAt(normalizedResult.Root, eyeExcursionInfo);
				SetUnusedJointValueToZero(normalizedResult.Root);

				if (removeBustSpringBone)
				{
					// Passing true also finds spring bones on inactive objects; only an exact
					// "Bust" comment matches.
					var springBoneList = normalizedResult.Root.GetComponentsInChildren<VRMSpringBone>(true);
					foreach (var springBone in springBoneList)
					{
						if (springBone != null)
						{
							if (springBone.m_comment == "Bust")
							{
								// DestroyImmediate removes the component now, so
								// VRMExporter.Export below no longer sees it.
								UnityEngine.Object.DestroyImmediate(springBone);
							}
						}
					}
				}

				var exportedData = VRMExporter.Export(normalizedResult.Root);
				// Assigning meta replaces whatever meta the exporter produced, so the thumbnail
				// must be set after this line.
				exportedData.extensions.VRM.meta = meta;
				// The thumbnail is written against the last buffer, and the returned texture index
				// becomes the meta thumbnail.
				exportedData.extensions.VRM.meta.texture = TextureIO.ExportTexture(exportedData, exportedData.buffers.Count - 1, thumbnail, glTFTextureTypes.Unknown);
				// Product name and version joined by a hyphen, e.g. "App-1.2.3".
				exportedData.extensions.VRM.exporterVersion = UnityEngine.Application.productName + "-" + UnityEngine.Application.version;

				File.WriteAllBytes(exportPath, exportedData.ToGlbBytes(false));
			}
			finally
			{
				if (normalizedResult.Root != null)
				{
					// Object.Destroy is deferred until the end of the frame, unlike the immediate
					// removal of spring bones above.
					UnityEngine.Object.Destroy(normalizedResult.Root);
				}

				// Restored even when an exception escapes the try block.
				targetGameObject.transform.position = previewGameObjectOldPos;
				targetGameObject.transform.rotation = prewiewGameObjectOldRot;
			}
		}

		/// <summary>
		/// Skips renderers that are disabled or on inactive objects; the result is written to
		/// sharedMesh, so every renderer sharing that mesh is affected.
		/// </summary>
		private static void SetUnusedJointValueToZero(GameObject go)
		{
			var skinnedMeshRendererList = go.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (var skinnedMeshRenderer in skinnedMeshRendererList)
			{
				if (skinnedMeshRenderer.enabled && skinnedMeshRenderer.gameObject.activeInHierarchy)
				{
					// BoneWeight is a value type, so the lambda edits copies and the whole array
					// is assigned back. Example: weight1 = 1e-9 with boneIndex1 = 7 becomes
					// weight1 0, boneIndex1 0; negative weights are caught too.
					skinnedMeshRenderer.sharedMesh.boneWeights = skinnedMeshRenderer.sharedMesh.boneWeights.Select(boneWeight =>
					{
						if (boneWeight.weight0 < float.Epsilon)
						{
							boneWeight.weight0 = 0f;
							boneWeight.boneIndex0 = 0;
						}
						if (boneWeight.weight1 < float.Epsilon)
						{
							boneWeight.weight1 = 0f;
							boneWeight.boneIndex1 = 0;
						}
						if (boneWeight.weight2 < float.Epsilon)
						{
							boneWeight.weight2 = 0f;
							boneWeight.boneIndex2 = 0;
						}
						if (boneWeight.weight3 < float.Epsilon)
						{
							boneWeight.weight3 = 0f;
							boneWeight.boneIndex3 = 0;
						}

						return boneWeight;
					}).ToArray();
				}
			}
		}

		private static void InsertLookAt(GameObject target, EyeExcursionParameters eyeExcursionInfo)
		{
			var vrmFirstPerson = target.AddComponent<VRMFirstPerson>();
			vrmFirstPerson.SetDefault();
			// The first-person bone and the look-at head both point to the same head joint.
			vrmFirstPerson.FirstPersonBone = target.transform.FindRecursive("J_Bip_C_Head");

			var lookAtHead = target.AddComponent<VRMLookAtHead>();
			lookAtHead.Head = target.transform.FindRecursive("J_Bip_C_Head");

			var lookAtBoneApplyer = target.AddComponent<VRMLookAtBoneApplyer>();
			// The eye joints get identity offsets, so look-at rotation is applied relative to
			// their current orientation.
			lookAtBoneApplyer.LeftEye = new OffsetOnTransform() { OffsetRotation = Matrix4x4.identity, Transform = target.transform.FindRecursive("J_Adj_L_FaceEye") };
			lookAtBoneApplyer.RightEye = new OffsetOnTransform() { OffsetRotation = Matrix4x4.identity, Transform = target.transform.FindRecursive("J_Adj_R_FaceEye") };
			// Each mapper takes input angles up to 90 degrees and scales them to the matching
			// excursion limit.
			lookAtBoneApplyer.HorizontalInner = new CurveMapper(90, eyeExcursionInfo.HorizontalInner);
			lookAtBoneApplyer.HorizontalOuter = new CurveMapper(90, eyeExcursionInfo.HorizontalOuter);
			lookAtBoneApplyer.VerticalUp = new CurveMapper(90, eyeExcursionInfo.VerticalUpper);
			lookAtBoneApplyer.VerticalDown = new CurveMapper(90, eyeExcursionInfo.VerticalLower);
		}

		private static void InsertBlendShapeProxy(GameObject target)
		{
			// Requires a descendant named "Face" that carries a SkinnedMeshRenderer; all bindings
			// refer to that mesh.
			var faceMesh = target.transform.FindRecursive("Face").GetComponent<SkinnedMeshRenderer>().sharedMesh;

			var blendShapeProxy = target.AddComponent<VRMBlendShapeProxy>();

			var blendShapeClipList = clipList.Select(item =>
			{
				var blendShapeIndexList = item.unityBlendShapeNameList.Select(unityBlendShapeName =>
				{
					// Unity returns -1 for a name the mesh lacks, and that index is passed into
					// the binding unchanged.
					return faceMesh.GetBlendShapeIndex(unityBlendShapeName);
				}).ToArray();

				var vrmBlendShapeName = item.vrmBlendShapeName;
				var blendShapePreset = item.blendShapePreset;
				return CreateBlendShapeClip(target, vrmBlendShapeName, blendShapeIndexList, blendShapePreset);
			}).ToList();

			var blendShapeAvatar = ScriptableObject.CreateInstance<BlendShapeAvatar>();
			// Clips follow the order of clipList.
			blendShapeAvatar.Clips = blendShapeClipList;
			blendShapeProxy.BlendShapeAvatar = blendShapeAvatar;
		}

		private static BlendShapeClip CreateBlendShapeClip(GameObject target, string blendShapeName, int[] blendShapeIndices, BlendShapePreset blendShapePreset)
		{
			var blendShapeClip = ScriptableObject.CreateInstance<BlendShapeClip>();
			blendShapeClip.BlendShapeName = blendShapeName;

			// Each index becomes a binding on the "Face" path relative to target, at weight 100,
			// the full value on VRM's 0 to 100 scale.
			var blendShapeVector = blendShapeIndices.Select(blendShapeIndex =>
			{
				return new BlendShapeBinding()
				{
					RelativePath = "Face",
					Index = blendShapeIndex,
					Weight = 100,
				};
			}).ToArray();

			blendShapeClip.Values = blendShapeVector;
			// An empty array rather than null, so the clip has no material changes.
			blendShapeClip.MaterialValues = new MaterialValueBinding[0];
			blendShapeClip.Preset = blendShapePreset;

			return blendShapeClip;
		}
	}
}
