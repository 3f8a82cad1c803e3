/*
 * Merges identical materials on a model's skinned mesh renderers, so that renderers whose settings
 * and textures match end up sharing one Material. MergeMaterials hands the model's unique material
 * list to PackerUtils.ModifyAllMaterials. It repoints each slot at an earlier equal material, and
 * ModifyAllMaterials writes the slots back to the renderers. Equality is decided by the Equals
 * extension. It checks a fixed list of toon-shader properties, using a float tolerance for floats
 * and colors and exact matches for ints. Textures count as equal when their sampler settings and
 * every pixel match.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using VRoidStudio.Exporter;

namespace VRoidStudio.Packer
{
	public static class MaterialPacker
	{
		/// <summary>
		/// The caller's canMergeMaterial can veto a pair before any property is compared; debug
		/// logs the outcome of every pair. Textures are always compared, because Equals is called
		/// with texturePacking left at its default of true.
		/// </summary>
		public static IEnumerator MergeMaterials(GameObject gameObject, Func<Material, Material, bool> canMergeMaterial, bool debug = false)
		{
			yield return PackerUtils.ModifyAllMaterials(gameObject, materials =>
			{
				// src[k] holds the index of the material that slot k will finally use. It starts
				// as the identity, so nothing changes unless a pair is found equal.
				var src = Enumerable.Range(0, materials.Length).ToArray();

				for (var i = 0; i < src.Length; i++)
				{
					for (var j = 0; j < i; j++)
					{
						// Only earlier slots (j < i) are tried. A material can therefore only be
						// replaced by one that comes before it, which makes the first of a group
						// of equal materials the one that survives.
						if (!canMergeMaterial(materials[src[i]], materials[src[j]]))
						{
							if (debug)
							{
								Debug.LogFormat("[Material {0}:{1}] CAN NOT MERGE", materials[src[i]].name, materials[src[j]].name);
							}
						}
						else if (Equals(materials[src[i]], materials[src[j]], debug: debug))
						{
							if (debug)
							{
								Debug.LogFormat("[Material {0}:{1}] MERGED", materials[src[i]].name, materials[src[j]].name);
							}
							// Example: with materials [A, B, A2] where A2 equals A, i = 2 and j =
							// 0 set src[2] = 0. The j = 1 comparison then pits A against B and is
							// skipped. The final slots are [A, B, A].
							src[i] = src[j];
						}
						else
						{
							if (debug)
							{
								Debug.LogFormat("[Material {0}:{1}] SKIPPED", materials[src[i]].name, materials[src[j]].name);
							}
						}
					}
				}

				for (var i = 0; i < materials.Length; i++)
				{
					// This rewrites the array in place. ModifyAllMaterials reads the same array
					// back after this delegate returns and assigns it to the renderers.
					materials[i] = materials[src[i]];
				}

				// No further coroutine work is needed, so ModifyAllMaterials yields null here.
				return null;
			});
		}

		/// <summary>
		/// Pairs a shader property name with the getter used to read it when comparing.
		/// </summary>
		readonly struct MaterialProperty
		{
			public readonly MaterialPropertyType Type;
			public readonly string Name;

			public MaterialProperty(in MaterialPropertyType type, in string name) =>
				(Type, Name) = (type, name);
		}

		private enum MaterialPropertyType
		{
			Int,
			Float,
			Color,
			Texture,
		}

		/// <summary>
		/// Properties compared by Equals, in order; the first mismatch ends the comparison.
		/// Textures in this list are skipped by the switch and checked separately afterwards.
		/// </summary>
		static readonly MaterialProperty[] comparedMaterialPropertyList = new[]
		{
			new MaterialProperty(MaterialPropertyType.Float, "_Cutoff"),
			new MaterialProperty(MaterialPropertyType.Color, "_Color"),
			new MaterialProperty(MaterialPropertyType.Color, "_ShadeColor"),
			new MaterialProperty(MaterialPropertyType.Texture, "_MainTex"),
			new MaterialProperty(MaterialPropertyType.Texture, "_ShadeTexture"),
			new MaterialProperty(MaterialPropertyType.Float, "_BumpScale"),
			new MaterialProperty(MaterialPropertyType.Texture, "_BumpMap"),
			new MaterialProperty(MaterialPropertyType.Float, "_ReceiveShadowRate"),
			new MaterialProperty(MaterialPropertyType.Texture, "_ReceiveShadowTexture"),
			new MaterialProperty(MaterialPropertyType.Float, "_ShadingGradeRate"),
			new MaterialProperty(MaterialPropertyType.Texture, "_ShadingGradeTexture"),
			new MaterialProperty(MaterialPropertyType.Float, "_ShadeShift"),
			new MaterialProperty(MaterialPropertyType.Float, "_ShadeToony"),
			new MaterialProperty(MaterialPropertyType.Float, "_LightColorAttenuation"),
			new MaterialProperty(MaterialPropertyType.Float, "_IndirectLightIntensity"),
			new MaterialProperty(MaterialPropertyType.Texture, "_SphereAdd"),
			new MaterialProperty(MaterialPropertyType.Color, "_EmissionColor"),
			new MaterialProperty(MaterialPropertyType.Texture, "_EmissionMap"),
			new MaterialProperty(MaterialPropertyType.Texture, "_OutlineWidthTexture"),
			new MaterialProperty(MaterialPropertyType.Float, "_OutlineWidth"),
			new MaterialProperty(MaterialPropertyType.Float, "_OutlineScaledMaxDistance"),
			new MaterialProperty(MaterialPropertyType.Color, "_OutlineColor"),
			new MaterialProperty(MaterialPropertyType.Float, "_OutlineLightingMix"),
			new MaterialProperty(MaterialPropertyType.Int, "_BlendMode"),
			new MaterialProperty(MaterialPropertyType.Int, "_OutlineWidthMode"),
			new MaterialProperty(MaterialPropertyType.Int, "_OutlineColorMode"),
			new MaterialProperty(MaterialPropertyType.Int, "_CullMode"),
			new MaterialProperty(MaterialPropertyType.Int, "_OutlineCullMode"),
			new MaterialProperty(MaterialPropertyType.Float, "_SrcBlend"),
			new MaterialProperty(MaterialPropertyType.Float, "_DstBlend"),
			new MaterialProperty(MaterialPropertyType.Int, "_ZWrite"),
		};

		/// <summary>
		/// Tolerance for float and color-channel comparisons. For example, 0.5 against 0.5008 is
		/// equal, but 0.5 against 0.502 is not.
		/// </summary>
		const float EPSILON = 0.001f;

		/// <summary>
		/// Returns true only if every listed property matches. Cheap scalar and color checks run
		/// first, and the costly pixel comparison of textures runs last.
		/// </summary>
		internal static bool Equals(this Material a, Material b, bool texturePacking = true, bool debug = false)
		{
			if (a == b)
			{
				return true;
			}

			foreach (var p in comparedMaterialPropertyList)
			{
				switch (p.Type)
				{
					case MaterialPropertyType.Color:
						// When texturePacking is false, _Color, _ShadeColor and _EmissionColor are
						// not compared, and neither are textures (see below). All other colors are
						// always compared.
						if (texturePacking || !new[] { "_Color", "_ShadeColor", "_EmissionColor" }.Contains(p.Name))
						{
							if (!Equals(a.GetColor(p.Name), b.GetColor(p.Name)))
							{
								if (debug)
								{
									Debug.LogFormat("[Material {0}:{1}] {2}: {3} != {4}",
										a.name, b.name, p.Name, a.GetColor(p.Name), b.GetColor(p.Name));
								}
								return false;
							}
						}
						break;
					case MaterialPropertyType.Int:
						if (a.GetInt(p.Name) != b.GetInt(p.Name))
						{
							if (debug)
							{
								Debug.LogFormat("[Material {0}:{1}] {2}: {3} != {4}",
									a.name, b.name, p.Name, a.GetInt(p.Name), b.GetInt(p.Name));
							}
							return false;
						}
						break;
					case MaterialPropertyType.Float:
						if (!Equals(a.GetFloat(p.Name), b.GetFloat(p.Name)))
						{
							if (debug)
							{
								Debug.LogFormat("[Material {0}:{1}] {2}: {3} != {4}",
									a.name, b.name, p.Name, a.GetFloat(p.Name), b.GetFloat(p.Name));
							}
							return false;
						}
						break;
				}
			}

			// Without texture packing the comparison ends here, so two materials with different
			// textures can still count as equal.
			if (!texturePacking)
			{
				return true;
			}

			return comparedMaterialPropertyList
				.Where(p => p.Type == MaterialPropertyType.Texture)
				.All(p =>
				{
					var at = a.GetTexture(p.Name);
					var bt = b.GetTexture(p.Name);
					if (Equals(at, bt))
					{
						return true;
					}
					if (debug)
					{
						Debug.LogFormat("[Material {0}:{1}] {2}: {3} != {4}",
							a.name, b.name, p.Name, at?.GetInstanceID(), bt?.GetInstanceID());
					}
					return false;
				});
		}

		/// <summary>
		/// Both differences and the absolute value are taken in float; each of the four color
		/// channels is checked this way.
		/// </summary>
		private static bool Equals(float a, float b)
		{
			return Mathf.Abs(a - b) <= EPSILON;
		}

		static bool Equals(Color a, Color b)
		{
			var result = true;
			result &= Equals(a.r, b.r);
			result &= Equals(a.g, b.g);
			result &= Equals(a.b, b.b);
			result &= Equals(a.a, b.a);
			return result;
		}

		static bool Equals(Texture aTexture, Texture bTexture)
		{
			// Casting to object compares references and bypasses Unity's overloaded ==. Two null
			// slots, or the very same texture, match right away.
			if ((object)aTexture == (object)bTexture)
			{
				return true;
			}
			// Here Unity's == is used, so a destroyed texture also counts as null. One present and
			// one missing texture never match.
			if (aTexture == null || bTexture == null)
			{
				return false;
			}

			// Textures with the same pixels but different format or sampling settings are kept
			// apart.
			if (aTexture.graphicsFormat != bTexture.graphicsFormat ||
			    aTexture.filterMode != bTexture.filterMode ||
			    aTexture.wrapModeU != bTexture.wrapModeU ||
			    aTexture.wrapModeV != bTexture.wrapModeV ||
			    aTexture.wrapModeW != bTexture.wrapModeW ||
			    aTexture.anisoLevel != bTexture.anisoLevel)
			{
				return false;
			}

			Color32[] aPixels;
			// Pixels are read directly only from a readable Texture2D. Any other texture is copied
			// with CloneTexture, read, and the copy is destroyed at once, so no temporary texture
			// remains.
			if (aTexture.isReadable && aTexture is Texture2D aTextureCasted)
			{
				aPixels = aTextureCasted.GetPixels32();
			}
			else
			{
				var clonedTexture = VRoidStudioExportUtil.CloneTexture(aTexture);
				aPixels = clonedTexture.GetPixels32();
				UnityEngine.Object.DestroyImmediate(clonedTexture);
			}

			Color32[] bPixels;
			if (bTexture.isReadable && bTexture is Texture2D bTextureCasted)
			{
				bPixels = bTextureCasted.GetPixels32();
			}
			else
			{
				var clonedTexture = VRoidStudioExportUtil.CloneTexture(bTexture);
				bPixels = clonedTexture.GetPixels32();
				UnityEngine.Object.DestroyImmediate(clonedTexture);
			}

			// Compares pixel by pixel in order. Arrays of different length give false.
			return aPixels.SequenceEqual(bPixels);
		}
	}
}
