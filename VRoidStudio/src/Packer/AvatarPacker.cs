/*
 * Packs an avatar to cut its material and mesh count at a chosen level. Pack first records which
 * materials are opaque, then rewrites material settings by name at Medium or High, and calls
 * MaterialPacker.MergeMaterials with a predicate on blend mode (or face versus the rest at High).
 * For any level but Lossless it also packs textures into atlases, evens out outline settings per
 * merge group and merges again. It then merges the face mesh on its own, merges body and hair
 * meshes, and reports progress at 0.1, across 0.15 to 0.95 while packing textures, and at 1.0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System;

namespace VRoidStudio.Packer
{
	public class AvatarPacker
	{
		/// <summary>
		/// Lossless runs no material rewrite and no texture pass. Low differs from Lossless only by
		/// the texture and outline pass. Medium and High each add their own material rewrite, and
		/// High also changes the merge predicate and merges hair into the body mesh.
		/// </summary>
		public enum PackLevel
		{
			Lossless,
			Low,
			Medium,
			High,
		}

		/// <summary>
		/// Sets alpha-tested cutout: opaque blending (One/Zero), depth writes and alpha-to-coverage
		/// on. Assigning shaderKeywords replaces the whole list, so keywords such as _NORMALMAP are
		/// dropped and callers must enable them again afterwards.
		/// </summary>
		static private void SetRenderModeCutout( Material material )
		{
			material.SetInt( "_BlendMode", 1);
			material.SetOverrideTag( "RenderType", "TransparentCutout" );
			material.SetInt( "_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One );
			material.SetInt( "_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero );
			material.SetInt( "_ZWrite", 1);
			material.SetInt( "_AlphaToMask", 1);
			material.SetFloat( "_BumpScale", 1 );
			material.SetFloat( "_ReceiveShadowRate", 1 );
			material.SetFloat( "_ShadingGradeRate", 1 );
			material.SetFloat( "_LightColorAttenuation", 0 );
			material.SetFloat( "_IndirectLightIntensity", 0.1f );
			material.shaderKeywords = new []{ "_ALPHATEST_ON" };
		}

		/// <summary>
		/// Sets the same shading values as the cutout mode, but with standard alpha blending and no
		/// depth writes. The keyword list is replaced by _ALPHABLEND_ON alone.
		/// </summary>
		static private void SetRenderModeTransparent( Material material )
		{
			material.SetInt( "_BlendMode", 2);
			material.SetOverrideTag( "RenderType", "Transparent" );
			material.SetInt( "_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha );
			material.SetInt( "_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha );
			material.SetInt( "_ZWrite", 0);
			material.SetInt( "_AlphaToMask", 0);
			material.SetFloat( "_BumpScale", 1 );
			material.SetFloat( "_ReceiveShadowRate", 1 );
			material.SetFloat( "_ShadingGradeRate", 1 );
			material.SetFloat( "_LightColorAttenuation", 0 );
			material.SetFloat( "_IndirectLightIntensity", 0.1f );
			material.shaderKeywords = new []{ "_ALPHABLEND_ON" };
		}

		/// <summary>
		/// An iterator cannot return a value, so the set is handed to the callback once the walk
		/// over all materials has finished. A material with neither alpha keyword counts as opaque.
		/// </summary>
		private System.Collections.IEnumerator CollectOpaqueMaterials( GameObject gameObject, Action< HashSet< Material > > callback )
		{
			var opaqueMaterials = new HashSet< Material >();

			// Only inspects the material, so it returns null and never assigns through the ref
			// parameter.
			IEnumerator action( ref Material material )
			{
				if( !material.IsKeywordEnabled( "_ALPHABLEND_ON") &&
					!material.IsKeywordEnabled("_ALPHATEST_ON") )
				{
					// A HashSet keeps a material shared by several renderers from being listed
					// twice.
					opaqueMaterials.Add( material );
				}

				return null;
			}

			yield return PackerUtils.ModifyEachMaterial( gameObject, action, false );

			callback( opaqueMaterials );
		}

		/// <summary>
		/// Runs in three passes. The first counts hair and combinable accessory materials on
		/// active, enabled skinned renderers, the second finds a cloth matcap, and the third
		/// rewrites every material by name pattern using those results.
		/// </summary>
		private IEnumerator ModifyMaterialMedium( GameObject gameObject )
		{
			// The optional space lets "_CLOTH" match with or without a trailing space.
			var clothRegex = new Regex( "_CLOTH ?" );
			Texture clothMatCapTexture = null;

			var hairMaterialCounts = new Dictionary< Material, int >();
			var combinableAccessoryMaterialCounts = new Dictionary< Material, int >();

			var skinnedMeshRenderers = gameObject.GetComponentsInChildren< SkinnedMeshRenderer >();

			foreach( var renderer in skinnedMeshRenderers )
			{
				if( renderer.gameObject.activeSelf && renderer.enabled )
				{
					var materials = renderer.sharedMaterials;
					for( var i = 0; i < materials.Length; ++i )
					{
						var material = materials[ i ];

						if( material.name.Contains( "Hair" ) )
						{
							// Equal materials are grouped by the two-argument Equals rather than
							// by reference, so copies add to the first key's count. Lookup is a
							// linear scan of the keys.
							var existingMaterial = hairMaterialCounts.Keys.FirstOrDefault( compareMaterial => material.Equals( compareMaterial, true ) );
							if( existingMaterial != null &&
								hairMaterialCounts.TryGetValue( existingMaterial, out var existingMaterialCount ) )
							{
								hairMaterialCounts[ existingMaterial ] = existingMaterialCount + 1;
							}
							else
							{
								hairMaterialCounts[ material ] = 1;
							}
						}
						else if( combinableAccessoryMaterialNameRegex.IsMatch( material.name ) )
						{
							var existingMaterial = combinableAccessoryMaterialCounts.Keys.FirstOrDefault( compareMaterial => material.Equals( compareMaterial, true ) );
							if( existingMaterial != null &&
								combinableAccessoryMaterialCounts.TryGetValue( existingMaterial, out var existingMaterialCount ) )
							{
								combinableAccessoryMaterialCounts[ existingMaterial ] = existingMaterialCount + 1;
							}
							else
							{
								combinableAccessoryMaterialCounts[ material ] = 1;
							}
						}
					}
				}
			}

			// Ascending order plus LastOrDefault picks the highest count, and ties go to whichever
			// entry enumerates last. The result is null when no material was counted.
			var mostUsedHairMaterial = ( from kv in hairMaterialCounts orderby kv.Value select kv.Key ).LastOrDefault();
			var mostUsedCombinableAccessoryMaterial = ( from kv in combinableAccessoryMaterialCounts orderby kv.Value select kv.Key ).LastOrDefault();

			// Every array that contains a cloth material overwrites the captured texture, so the
			// last such array wins.
			void setMatcap( Material[] materials )
			{
				var clothMaterial = Array.Find( materials, material => clothRegex.IsMatch( material.name ) );
				if( clothMaterial != null )
				{
					clothMatCapTexture = clothMaterial.GetTexture( "_SphereAdd" );
				}
			}

			PackerUtils.ForAllMaterials( gameObject, setMatcap );

			IEnumerator action( ref Material material )
			{
				// These checks are separate ifs, so one name can match several. For example
				// "_FaceMouth_" matches this second block and the third, and the third reapplies
				// cutout with cull mode 2. Queue 3000 is Unity's Transparent queue, and 2450 is
				// the AlphaTest queue.
				if( new Regex( "_(Face(Brow|Eyelash|Eyeline)|Eye(Extra|Highlight))_").IsMatch( material.name ) )
				{
					SetRenderModeTransparent( material );

					material.SetInt( "_CullMode", 0 );
					material.SetFloat( "_ShadeShift", -0.3f );
					material.SetInt( "_OutlineWidthMode", 0 );
					material.SetFloat( "_OutlineWidth", 0 );
					material.SetInt( "_OutlineScaledMaxDistance", 1 );
					material.SetColor( "_OutlineColor", Color.clear );
					material.SetFloat( "_OutlineColorMode", 0 );
					material.SetTexture( "_SphereAdd", null );
					material.renderQueue = 3000;
				}
				if( new Regex( "_(Eye(Iris|White)|FaceMouth)_").IsMatch( material.name ) )
				{
					SetRenderModeCutout( material );

					material.SetInt( "_CullMode", 2 );
					material.SetFloat( "_ShadeShift", -1 );
					material.SetInt( "_OutlineWidthMode", 0 );
					material.SetFloat( "_OutlineWidth", 0 );
					material.SetInt( "_OutlineScaledMaxDistance", 1 );
					material.SetColor( "_OutlineColor", Color.clear );
					material.SetFloat( "_OutlineColorMode", 0 );
					material.renderQueue = 2450;
				}
				if( new Regex( "_(Face|FaceMouth)_").IsMatch( material.name ) )
				{
					SetRenderModeCutout( material );

					material.SetInt( "_CullMode", 2 );
					material.renderQueue = 2450;
				}
				// For hair, a matcap whose pixels are all black is removed. An empty pixel array
				// also satisfies All, so it is removed too.
				if( new Regex( "_Hair(Back)?_").IsMatch( material.name ) )
				{
					SetRenderModeCutout( material );

					material.SetInt( "_CullMode", 0 );

					var sphereAdd = material.GetTexture( "_SphereAdd" );
					if( sphereAdd != null )
					{
						Color[] pixels;
						// Textures that are not readable, or not Texture2D, are cloned to read
						// their pixels, and the clone is destroyed at once.
						if( sphereAdd.isReadable && sphereAdd is Texture2D sphereAddTexture2D )
						{
							pixels = sphereAddTexture2D.GetPixels();
						}
						else
						{
							var clonedTexture = VRoidStudio.Exporter.VRoidStudioExportUtil.CloneTexture( sphereAdd );
							pixels = clonedTexture.GetPixels();
							UnityEngine.Object.DestroyImmediate( clonedTexture );
						}

						if( pixels.All( pixel => pixel == Color.black ) )
						{
							material.SetTexture( "_SphereAdd", null );
						}
					}

					// Hair outlines take the colour of the most-used hair material, or the fixed
					// colour when no hair material was counted.
					if( mostUsedHairMaterial != null )
					{
						material.SetColor( "_OutlineColor", mostUsedHairMaterial.GetColor( "_OutlineColor" ) );
					}
					else
					{
						material.SetColor( "_OutlineColor", new Color(   70 / 255.0f,  23 / 255.0f,  32 / 255.0f,  255 / 255.0f ) );
					}
				}
				// This is an else-if, so a name matching both accessory and cloth patterns is
				// treated only as an accessory.
				if( combinableAccessoryMaterialNameRegex.IsMatch( material.name ) )
				{
					SetRenderModeCutout( material );
					material.SetInt( "_CullMode", 0 );
					material.SetTexture( "_SphereAdd", null );
					if( mostUsedCombinableAccessoryMaterial != null )
					{
						material.SetColor( "_OutlineColor", mostUsedCombinableAccessoryMaterial.GetColor( "_OutlineColor" ) );
					}
				}
				else if( clothRegex.IsMatch( material.name ) )
				{
					SetRenderModeCutout( material );
					material.SetInt( "_CullMode", 0 );
					material.SetFloat( "_ShadeShift", -0.3f );
					material.SetFloat( "_ShadeToony", 0f );
					material.SetColor( "_OutlineColor", new Color( 0.275f, 0.09f, 0.125f, 1f ) );
					material.SetTexture( "_SphereAdd", clothMatCapTexture );
				}
				// Needed because the render-mode helpers replaced the keyword list. It runs for
				// every material, including ones no block matched.
				material.EnableKeyword( "_NORMALMAP" );

				return null;
			}

			yield return PackerUtils.ModifyEachMaterial( gameObject, action, false );
		}

		/// <summary>
		/// Reads shading values from the first _Body_, _Face_ and _Hair_ material in each array,
		/// falling back to 0 shift and 0.2 toony. It stops without changes if no body matcap was
		/// found, including when a body material exists but has no _SphereAdd.
		/// </summary>
		private IEnumerator ModifyMaterialHigh( GameObject gameObject )
		{
			Texture matCapTexture = null;
			var bodyShadeShift = 0.0f;
			var bodyShadeToony = 0.2f;
			var faceShadeShift = 0.0f;
			var faceShadeToony = 0.2f;
			var hairShadeShift = 0.0f;
			var hairShadeToony = 0.2f;
			void setMatcap( Material[] materials )
			{
				var bodyMaterial = Array.Find( materials, material => new Regex( "_Body_").IsMatch( material.name ) );
				if( bodyMaterial != null )
				{
					matCapTexture = bodyMaterial.GetTexture( "_SphereAdd" );
					bodyShadeShift = bodyMaterial.GetFloat( "_ShadeShift" );
					bodyShadeToony = bodyMaterial.GetFloat( "_ShadeToony" );
				}
				var faceMaterial = Array.Find( materials, material => new Regex( "_Face_").IsMatch( material.name ) );
				if( faceMaterial != null )
				{
					faceShadeShift = faceMaterial.GetFloat( "_ShadeShift" );
					faceShadeToony = faceMaterial.GetFloat( "_ShadeToony" );
				}
				var hairMaterial = Array.Find( materials, material => new Regex( "_Hair_").IsMatch( material.name ) );
				if( hairMaterial != null )
				{
					hairShadeShift = hairMaterial.GetFloat( "_ShadeShift" );
					hairShadeToony = hairMaterial.GetFloat( "_ShadeToony" );
				}
			}
			PackerUtils.ForAllMaterials( gameObject, setMatcap );

			if( matCapTexture == null )
			{
				yield break;
			}

			IEnumerator action( ref Material material )
			{
				if( faceMaterialNameRegex.IsMatch( material.name ) )
				{
					material.SetFloat( "_ShadeShift", faceShadeShift );
					material.SetFloat( "_ShadeToony", faceShadeToony );
				}
				else
				{
					// Materials that are not face materials get the mean of body and hair. For
					// example, a body shift of 0.0 and a hair shift of -0.4 give -0.2.
					material.SetFloat( "_ShadeShift", ( bodyShadeShift + hairShadeShift ) / 2 );
					material.SetFloat( "_ShadeToony", ( bodyShadeToony + hairShadeToony ) / 2 );
				}

				SetRenderModeCutout( material );

				// Enabled again because SetRenderModeCutout replaced the keyword list.
				material.EnableKeyword("_NORMALMAP");
				material.EnableKeyword("MTOON_OUTLINE_COLOR_FIXED");
				material.EnableKeyword("MTOON_OUTLINE_WIDTH_WORLD");


				material.SetFloat( "_Cutoff", 0.5f );
				material.SetTexture( "_SphereAdd", matCapTexture );
				material.SetInt( "_CullMode", 0 );
				material.SetColor( "_OutlineColor", new Color(   70 / 255.0f,  23 / 255.0f,  32 / 255.0f,  255 / 255.0f ) );
				material.renderQueue = 2450;

				return null;
			}

			yield return PackerUtils.ModifyEachMaterial( gameObject, action, false );
		}

		/// <summary>
		/// Merges nothing itself. It groups materials with the predicate and gives each group one
		/// outline setup. Enabled groups receive the maximum width across the whole array, not the
		/// group's own maximum. For example, widths of 0.1 and 0.3 in different groups give every
		/// outlined group 0.3.
		/// </summary>
		private IEnumerator MergeMaterials( Material[] materials, Func< Material, Material, bool > canMergeMaterial )
		{
			var maxOutlineWidth = 0f;
			for( var i = 0; i < materials.Length; ++i )
			{
				var material = materials[ i ];
				if( ( int )material.GetFloat( "_OutlineWidthMode" ) != 0 )
				{
					maxOutlineWidth = Mathf.Max( maxOutlineWidth, material.GetFloat( "_OutlineWidth" ) );
				}
			}

			// First-fit grouping: a material joins the first group whose key (its first member)
			// the predicate accepts with it, otherwise it starts a new group.
			var mergeableMaterialDict = new Dictionary< Material, List< Material > >();
			foreach( var material in materials )
			{
				var found = false;
				foreach( var kv in mergeableMaterialDict )
				{
					if( canMergeMaterial( kv.Key, material ) )
					{
						kv.Value.Add( material );
						found = true;
						break;
					}
				}
				if( !found )
				{
					mergeableMaterialDict.Add( material, new List< Material >() { material } );
				}
			}

			foreach( var kv in mergeableMaterialDict )
			{
				var mergeableMaterials = kv.Value;
				var maxMToonOutlineWidth = 0f;
				for( var i = 0; i < mergeableMaterials.Count; ++i )
				{
					var material = mergeableMaterials[ i ];

					if( material.IsKeywordEnabled( "MTOON_OUTLINE_COLOR_FIXED" ) ||
						material.IsKeywordEnabled( "MTOON_OUTLINE_WIDTH_WORLD" ) )
					{
						maxMToonOutlineWidth = Mathf.Max( maxMToonOutlineWidth, material.GetFloat( "_OutlineWidth" ) );
					}
				}
				for( var i = 0; i < mergeableMaterials.Count; ++i )
				{
					var material = mergeableMaterials[ i ];
					// A group keeps outlines only if some member with an MToon outline keyword has
					// a width above epsilon. Otherwise outlines are switched off and cleared for
					// all members.
					if( maxMToonOutlineWidth <= Mathf.Epsilon )
					{
						material.DisableKeyword( "MTOON_OUTLINE_COLOR_FIXED" );
						material.DisableKeyword( "MTOON_OUTLINE_WIDTH_WORLD" );

						material.SetInt( "_OutlineWidthMode", 0 );
						material.SetFloat( "_OutlineWidth", 0 );
						material.SetInt( "_OutlineScaledMaxDistance", 1 );
						material.SetColor( "_OutlineColor", Color.clear );
						material.SetFloat( "_OutlineColorMode", 0 );
					}
					else
					{
						material.EnableKeyword( "MTOON_OUTLINE_COLOR_FIXED" );
						material.EnableKeyword( "MTOON_OUTLINE_WIDTH_WORLD" );

						material.SetInt( "_OutlineWidthMode", 1 );
						material.SetFloat( "_OutlineWidth", maxOutlineWidth );
						material.SetInt( "_OutlineScaledMaxDistance", 1 );
						material.SetFloat( "_OutlineColorMode", 0 );
					}
				}
			}
			// Everything above runs synchronously, so the iterator ends without yielding a frame.
			yield break;
		}

		/// <summary>
		/// Kept across Pack calls so its cache persists until ClearCache is called.
		/// </summary>
		private readonly TexturePacker texturePacker = new TexturePacker();

		/// <summary>
		/// Decides face rendering. It splits UV merging, picks the High shading values and splits
		/// merges at High.
		/// </summary>
		private readonly Regex faceMaterialNameRegex = new Regex( "_(EyeExtra|Face|EyeHighlight|EyeIris|FaceBrow|FaceEyelash|FaceEyeline|EyeWhite|FaceMouth)_" );
		/// <summary>
		/// Anchored at the start, so "Accessory_CatEar_x" or "Accessory_GlassesMetalFrame_x" match,
		/// but a name merely containing them does not.
		/// </summary>
		private readonly Regex combinableAccessoryMaterialNameRegex = new Regex( "^Accessory_([A-Za-z0-9]+Ear|Glasses[A-Za-z0-9]+Frame)_" );

		public IEnumerator Pack( GameObject gameObject, PackLevel packLevel, int maxAtlasSize, Action< double > onProgress )
		{
			// faceとそれ以外でマージしない
			Func< Material, Material, bool > canMergeUV = ( l, r ) =>
			{
				// True when both materials are face materials or neither is.
				var lFaceRendering = faceMaterialNameRegex.IsMatch( l.name );
				var rFaceRendering = faceMaterialNameRegex.IsMatch( r.name );
				return lFaceRendering && rFaceRendering || !lFaceRendering && !rFaceRendering;
			};

            // In 3D print mode no two materials may share UV space.
            if (VRoidStudio.PhotoBooth.Print3D.IsPrint3D)
            {
                canMergeUV = ( l, r ) => false;
            }

			// Merges only materials in the same blend category: both cutout, both transparent, or
			// both with neither keyword.
			Func< Material, Material, bool > canMergeMaterial = ( l, r ) => {
				if ( l.IsKeywordEnabled( "_ALPHATEST_ON" ) && r.IsKeywordEnabled( "_ALPHATEST_ON" ) ||
					 l.IsKeywordEnabled( "_ALPHABLEND_ON" ) && r.IsKeywordEnabled( "_ALPHABLEND_ON" ) ||
					 !l.IsKeywordEnabled( "_ALPHATEST_ON" ) && !r.IsKeywordEnabled( "_ALPHATEST_ON" ) &&
					 !l.IsKeywordEnabled( "_ALPHABLEND_ON" ) && !r.IsKeywordEnabled( "_ALPHABLEND_ON" ) )
				{
					return true;
				}

				return false;
			};

			HashSet<Material> opaqueMaterials = null;
			// Runs before the material rewrites change keywords, so texture packing sees each
			// material's original opacity.
			yield return CollectOpaqueMaterials( gameObject, o => opaqueMaterials = o );
			// Guards against the callback never having run.
			if (opaqueMaterials is null)
			{
				throw new InvalidOperationException( "opaqueMaterials is null" );
			}

			switch( packLevel )
			{
				case PackLevel.Medium:
					yield return ModifyMaterialMedium( gameObject );
					break;
				case PackLevel.High:
					yield return ModifyMaterialHigh( gameObject );

					// After the High rewrite, materials are usually all cutout, so blend mode no
					// longer separates them and face versus the rest is used instead.
					canMergeMaterial = ( l, r ) =>
					{
						var lFaceRendering = faceMaterialNameRegex.IsMatch( l.name );
						var rFaceRendering = faceMaterialNameRegex.IsMatch( r.name );
						return lFaceRendering && rFaceRendering || !lFaceRendering && !rFaceRendering;
					};
					break;
			}

			yield return MaterialPacker.MergeMaterials(gameObject, canMergeMaterial, false );

			onProgress( 0.1 );

			if ( packLevel != PackLevel.Lossless )
			{
				// Maps packer progress 0 to 1 onto 0.15 to 0.95 overall.
				yield return texturePacker.PackTextures( gameObject, maxAtlasSize, (double progress) => onProgress( 0.15 + progress * 0.80 ), canMergeUV, opaqueMaterials );

				// Outline settings are unified per merge group before the second merge, so merged
				// materials share one outline setup.
				yield return PackerUtils.ModifyAllMaterials(gameObject, materials => MergeMaterials( materials, canMergeMaterial ), true );

				yield return MaterialPacker.MergeMaterials(gameObject, canMergeMaterial, true );
			}

			onProgress( 1.0 );

			// 顔はテクスチャの圧縮が不要なので物理的にマージしない
			var faceTransform = gameObject.transform.Find( "Face" );
			// The face is merged only with its own renderer, keeping it separate from body and
			// hair.
			MeshPacker.MergeMeshes( faceTransform.gameObject, new [] { faceTransform.gameObject.GetComponent< SkinnedMeshRenderer >() } );

			if( packLevel == PackLevel.High )
			{
				// Bodyはマージする
				var bodyTransform = gameObject.transform.Find( "Body" );
				var bodySkinnedMeshRenderers = bodyTransform.GetComponents< SkinnedMeshRenderer >();
				var hairSkinnedMeshRenderers = gameObject.transform.Find( "Hairs" ).GetComponentsInChildren< SkinnedMeshRenderer >();
				// Hair joins the body mesh only while the total vertex count stays below 65534,
				// within the 65535-vertex limit of 16-bit indices. Otherwise body and each hair
				// renderer are merged separately, and the hair results are moved under the root.
				if( bodySkinnedMeshRenderers.Concat( hairSkinnedMeshRenderers ).Sum( smr => smr.sharedMesh.vertexCount ) < 65534 )
				{
					MeshPacker.MergeMeshes( bodyTransform.gameObject, bodySkinnedMeshRenderers.Concat( hairSkinnedMeshRenderers ).ToArray() );
				}
				else
				{
					MeshPacker.MergeMeshes( bodyTransform.gameObject, bodySkinnedMeshRenderers );
					foreach( var renderer in hairSkinnedMeshRenderers )
					{
						var mergedMesh = MeshPacker.MergeMeshes( renderer.gameObject, renderer.GetComponents< SkinnedMeshRenderer >() );
						mergedMesh.transform.parent = gameObject.transform;
					}
				}
				// Destroy is deferred to the end of the frame, and the merged meshes were moved
				// out of Hairs beforehand.
				GameObject.Destroy( gameObject.transform.Find( "Hairs" ).gameObject );
			}
			else
			{
				// Hairはマージする
				MeshPacker.MergeMeshes( gameObject.transform.Find( "Body" ).gameObject, null );
				// The body was merged with a null renderer list just above. Each hair renderer is
				// merged on its own and moved to the root.
				var hairTransform = gameObject.transform.Find( "Hairs" );
				if( hairTransform != null )
				{
					var hairRenderers = hairTransform.GetComponentsInChildren< SkinnedMeshRenderer >();
					bool firstHairRenderer = true;
					foreach( var renderer in hairRenderers )
					{
						var mergedMesh = MeshPacker.MergeMeshes( renderer.gameObject, renderer.GetComponents< SkinnedMeshRenderer >() );
						mergedMesh.transform.parent = gameObject.transform;
						// Only the first merged hair mesh is renamed, so later ones keep their own
						// names.
						if( firstHairRenderer )
						{
							firstHairRenderer = false;
							mergedMesh.name = "Hair";
						}
					}
					GameObject.Destroy( hairTransform.gameObject );
				}
			}

			var skinnedMeshRenderers = gameObject.GetComponentsInChildren< SkinnedMeshRenderer >();
			foreach( var renderer in skinnedMeshRenderers )
			{
				// Makes bounds follow the skinned mesh each frame instead of using a fixed box, so
				// merged meshes are not culled wrongly.
				renderer.updateWhenOffscreen = true;
			}

			yield return null;
		}

		/// <summary>
		/// Clears the texture packer cache that persists between Pack calls.
		/// </summary>
		public void ClearCache()
		{
			texturePacker.ClearCache();
		}
	};
}
