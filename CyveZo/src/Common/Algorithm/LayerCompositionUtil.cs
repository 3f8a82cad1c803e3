/*
 * Flattens a tree of layer groups and raster layers into a single RenderTexture on the GPU.
 * ComposeAux walks the tree recursively: raster layers supply their own texture, and each group
 * folds its children in order into a pair of pooled render textures. Through ComposeTwo it blends
 * the running result with each child and alternates which texture holds the result. ResourcePool
 * owns the pooled textures, and SubCompositionResult records whether a returned texture is
 * borrowed, leased or owned, so disposing it releases the right thing. The overlay and copy
 * materials are static, created on first use and shared by every call.
 */
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;

using System;
using System.Collections.Generic;
using System.Linq;
using Texture = UnityEngine.Texture;
using Material = UnityEngine.Material;
using Color = UnityEngine.Color;


namespace CyveZo.Common.Algorithm {
	public static class LayerCompositionUtil {
		/// <summary>
		/// Owns a pool of ARGB32 render textures of one bitmap size with no depth buffer; disposing
		/// it hands the pool to DisposeData, whose DoDispose disposes the pool.
		/// </summary>
		public sealed class ResourcePool : DisposableBase {
			private readonly BitmapSize bitmapSize;
			private readonly UnmanagedReferenceMember<ObjectPool<RenderTexture>> renderTexturePool;

			public ObjectPool<RenderTexture> RenderTexturePool {
				get {
					DisposeCheck();
					return renderTexturePool.Body;
				}
			}

			public ResourcePool(BitmapSize bitmapSize) {
				this.bitmapSize = bitmapSize;
				renderTexturePool = new UnmanagedReferenceMember<ObjectPool<RenderTexture>>(
					new ObjectPool<RenderTexture>(CreateRenderTextureCreator(bitmapSize), RenderTextureResetter, RenderTextureDestroyer));
			}

			/// <summary>
			/// The pool calls this factory for each new texture; Clamp wrap modes stop sampling
			/// near an edge from pulling in texels from the opposite edge.
			/// </summary>
			private static Func<RenderTexture> CreateRenderTextureCreator(BitmapSize bitmapSize) {
				return () => {
					var renderTexture = new RenderTexture(bitmapSize.x, bitmapSize.y, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
					renderTexture.Create();
					// 重要な設定項目
					renderTexture.wrapModeU = TextureWrapMode.Clamp;
					renderTexture.wrapModeV = TextureWrapMode.Clamp;
					return renderTexture;
				};
			}

			/// <summary>
			/// Textures come back unchanged; ComposeAux either clears a leased texture or fully
			/// overwrites it by a blit before reading it.
			/// </summary>
			private static void RenderTextureResetter(RenderTexture renderTexture) {
				// NOTE: 今のところ何もしなくて良さそう。
			}

			/// <summary>
			/// Release frees the GPU surface before Destroy removes the object; null entries are
			/// skipped.
			/// </summary>
			private static void RenderTextureDestroyer(RenderTexture renderTexture) {
				if (renderTexture == null) {
					return;
				}
				renderTexture.Release();
				UnityEngine.Object.Destroy(renderTexture);
			}

			protected override IDisposeData MoveToDisposeData() {
				return new DisposeData(renderTexturePool.MoveOut());
			}

			private sealed class DisposeData : IDisposeData {
				private readonly ObjectPool<RenderTexture> renderTexturePool;

				public DisposeData(ObjectPool<RenderTexture> renderTexturePool) {
					this.renderTexturePool = renderTexturePool;
				}

				public void DoDispose() {
					renderTexturePool.Dispose();
				}
			}
		}

		/// <summary>
		/// Each factory sets exactly one source. Disposing returns a leased texture through its
		/// lease and destroys an owned one, while a borrowed texture is left to its owner.
		/// </summary>
		public sealed class SubCompositionResult : DisposableBase {
			private readonly Texture borrowedExternalTexture;
			private readonly UnmanagedReferenceMember<ObjectPool<RenderTexture>.Lease> leasedTemporaryTexture;
			private readonly UnmanagedReferenceMember<Texture> ownedTemporaryTexture;

			public Texture Texture {
				get {
					DisposeCheck();
					if (borrowedExternalTexture != null) {
						return borrowedExternalTexture;
					}
					if (leasedTemporaryTexture != null) {
						return leasedTemporaryTexture.Body.Body;
					}
					if (ownedTemporaryTexture != null) {
						return ownedTemporaryTexture.Body;
					}
					// Reached only when a factory was given null, since all three sources are then
					// empty.
					throw new InvalidOperationException();
				}
			}

			private SubCompositionResult(Texture borrowedExternalTexture, ObjectPool<RenderTexture>.Lease leasedTemporaryTexture, Texture ownedTemporaryTexture) {
				this.borrowedExternalTexture = borrowedExternalTexture;
				// Only non-null sources are wrapped, so the null-conditional MoveOut calls in
				// MoveToDisposeData skip absent ones.
				this.leasedTemporaryTexture = (leasedTemporaryTexture == null) ? null : new UnmanagedReferenceMember<ObjectPool<RenderTexture>.Lease>(leasedTemporaryTexture);
				this.ownedTemporaryTexture = (ownedTemporaryTexture == null) ? null : new UnmanagedReferenceMember<Texture>(ownedTemporaryTexture);
			}

			public static SubCompositionResult CreateBorrowedExternal(Texture borrowedExternalTexture) {
				return new SubCompositionResult(borrowedExternalTexture, null, null);
			}

			public static SubCompositionResult CreateLeasedTemporary(ObjectPool<RenderTexture>.Lease leasedTemporaryTexture) {
				return new SubCompositionResult(null, leasedTemporaryTexture, null);
			}

			public static SubCompositionResult CreateOwnedTemporary(Texture ownedTemporaryTexture) {
				return new SubCompositionResult(null, null, ownedTemporaryTexture);
			}

			protected override IDisposeData MoveToDisposeData() {
				return new DisposeData(leasedTemporaryTexture?.MoveOut(), ownedTemporaryTexture?.MoveOut());
			}

			private sealed class DisposeData : IDisposeData {
				private readonly ObjectPool<RenderTexture>.Lease leasedTemporaryTexture;
				private readonly Texture ownedTemporaryTexture;

				public DisposeData(ObjectPool<RenderTexture>.Lease leasedTemporaryTexture, Texture ownedTemporaryTexture) {
					this.leasedTemporaryTexture = leasedTemporaryTexture;
					this.ownedTemporaryTexture = ownedTemporaryTexture;
				}

				public void DoDispose() {
					if (leasedTemporaryTexture != null) {
						leasedTemporaryTexture.Dispose();
					}
					if (ownedTemporaryTexture != null) {
						UnityEngine.Object.Destroy(ownedTemporaryTexture);
					}
				}
			}
		}

		public interface ILayerTree {
			LayerTreeType LayerTreeType { get; }
			LayerTreeParameterSet ParameterSet { get; }
			ILayerGroup AbstractLayerGroup { get; }
			IRasterLayer AbstractRasterLayer { get; }
		}

		public interface ILayerGroup {
			IReadOnlyList<ILayerTree> AbstractChildren { get; }
		}

		public interface IRasterLayer {
			SubCompositionResult GetSubCompositionResult(JobHandle dependency);
		}

		public static string ConvertCompositionModeToShaderKeyword(CompositionMode compositionMode) {
			return compositionModeToShaderKeyword[compositionMode];
		}

		/// <summary>
		/// Composes into a texture the caller provides; the result borrows that texture, so
		/// disposing it leaves the destination intact, and RenderTexture.active is restored even if
		/// composition throws.
		/// </summary>
		public static void ComposeToRenderTextureWithResourcePool(ResourcePool resourcePool, ILayerGroup layerGroup, RenderTexture destinationRenderTexture, JobHandle dependency) {
			RenderTexture activeOld = default;
			try {
				activeOld = RenderTexture.active;
				var result = ComposeAux(resourcePool, layerGroup, destinationRenderTexture, dependency);
				if (result != null) {
					result.Dispose();
				}
			} finally {
				RenderTexture.active = activeOld;
			}
		}

		/// <summary>
		/// Leases a pooled texture as the destination and returns the RenderTexture that MoveOut
		/// yields from that lease, now holding the composed image.
		/// </summary>
		public static RenderTexture Compose(ResourcePool resourcePool, ILayerGroup layerGroup, JobHandle dependency) {
			RenderTexture activeOld = default;
			try {
				activeOld = RenderTexture.active;
				var destinationRenderTextureLease = resourcePool.RenderTexturePool.Get();
				var result = ComposeAux(resourcePool, layerGroup, destinationRenderTextureLease.Body, dependency);
				if (result != null) {
					result.Dispose();
				}
				return destinationRenderTextureLease.MoveOut();
			} finally {
				RenderTexture.active = activeOld;
			}
		}

		/// <summary>
		/// Dispatches on LayerTreeType to the group or raster overload; any other value throws.
		/// </summary>
		private static SubCompositionResult ComposeAux(ResourcePool resourcePool, ILayerTree layerTree, RenderTexture destinationRenderTexture, JobHandle dependency) {
			switch (layerTree.LayerTreeType) {
				case LayerTreeType.LayerGroup: {
					return ComposeAux(resourcePool, layerTree.AbstractLayerGroup, destinationRenderTexture, dependency);
				}
				case LayerTreeType.RasterLayer: {
					return ComposeAux(resourcePool, layerTree.AbstractRasterLayer, destinationRenderTexture, dependency);
				}
				default: {
					throw new InvalidOperationException(string.Format("Unknown LayerTreeType: {0}", layerTree.LayerTreeType));
				}
			}
		}

		/// <summary>
		/// With no destination, the layer's own result is passed up unchanged; otherwise its
		/// texture is copied into the destination and the layer's result is disposed at once.
		/// </summary>
		private static SubCompositionResult ComposeAux(ResourcePool resourcePool, IRasterLayer rasterLayer, RenderTexture destinationRenderTexture, JobHandle dependency) {
			if (destinationRenderTexture == null) {
				return rasterLayer.GetSubCompositionResult(dependency);
			}
			var rasterLayerComposedTexture = rasterLayer.GetSubCompositionResult(dependency);
			Copy(destinationRenderTexture, rasterLayerComposedTexture.Texture);
			rasterLayerComposedTexture.Dispose();
			return SubCompositionResult.CreateBorrowedExternal(destinationRenderTexture);
		}

		private static SubCompositionResult ComposeAux(ResourcePool resourcePool, ILayerGroup layerGroup, RenderTexture destinationRenderTexture, JobHandle dependency) {
			if (layerGroup == null) {
				throw new ArgumentNullException("layerGroup");
			}

			// A group with no children yields null when no destination was given, and the parent
			// loop skips null children.
			if (layerGroup.AbstractChildren.Count == 0) {
				if (destinationRenderTexture == null) {
					return null;
				}
				// 子が空の場合、destinationRenderTexture がそのまま返されるため、その場合はクリアして空の結果である旨を返します。
				ClearRenderTexture(destinationRenderTexture);
				return SubCompositionResult.CreateBorrowedExternal(destinationRenderTexture);
			}

			// Two textures are used in turn because ComposeTwo reads the running result while
			// writing the next one, so the texture read is never the one written.
			var temporaryRenderTextureLeases = new ObjectPool<RenderTexture>.Lease[] {
				resourcePool.RenderTexturePool.Get(),
				resourcePool.RenderTexturePool.Get(),
			};

			var resultLeaseIndex = 0;

			// Only the first texture needs clearing: it is the transparent starting base, and the
			// second is fully overwritten by the first blit.
			ClearRenderTexture(temporaryRenderTextureLeases[0].Body);
			foreach (var child in layerGroup.AbstractChildren) {
				var childComposedTexture = ComposeAux(resourcePool, child, null, dependency);
				if (childComposedTexture != null) {
					// The index alternates 0, 1, 0: with three non-null children the result ends
					// in index 1, and index 0 goes back to the pool below.
					var nextLeaseIndex = (resultLeaseIndex + 1) % 2;
					ComposeTwo(
						temporaryRenderTextureLeases[nextLeaseIndex].Body,
						temporaryRenderTextureLeases[resultLeaseIndex].Body,
						childComposedTexture.Texture,
						child.ParameterSet.Opacity,
						child.ParameterSet.Visibility,
						false,
						child.ParameterSet.CompositionMode);
					childComposedTexture.Dispose();
					resultLeaseIndex = nextLeaseIndex;
				}
			}

			var otherLeaseIndex = (resultLeaseIndex + 1) % 2;
			temporaryRenderTextureLeases[otherLeaseIndex].Dispose();

			// With a destination, the result is copied out and both leases go back; otherwise the
			// lease itself is handed up, and disposing that result returns it to the pool.
			if (destinationRenderTexture != null) {
				Copy(destinationRenderTexture, temporaryRenderTextureLeases[resultLeaseIndex].Body);
				temporaryRenderTextureLeases[resultLeaseIndex].Dispose();
				return SubCompositionResult.CreateBorrowedExternal(destinationRenderTexture);
			}
			return SubCompositionResult.CreateLeasedTemporary(temporaryRenderTextureLeases[resultLeaseIndex]);
		}

		/// <summary>
		/// Blends blendTexture over baseTexture into destinationTexture with the overlay shader.
		/// The mode selects a shader keyword, clipping adds _CLIPPING, and an invisible layer is
		/// still drawn, with opacity 0.
		/// </summary>
		public static void ComposeTwo(RenderTexture destinationTexture, Texture baseTexture, Texture blendTexture, float opacity, bool visibility, bool clipping, CompositionMode compositionMode) {
			if (textureOverlayMaterial == null) {
				textureOverlayMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/TextureOverlay/TextureOverlay"));
			}
			try {
				textureOverlayMaterial.SetTexture("_BaseTexture", baseTexture);
				textureOverlayMaterial.SetTexture("_BlendTexture", blendTexture);
				textureOverlayMaterial.SetVector("_Area", new Vector4(0f, 0f, 1f, 1f));
				// Null entries are filtered out, so without clipping the list holds only the
				// composition-mode keyword.
				textureOverlayMaterial.shaderKeywords = new string[] {
					clipping ? "_CLIPPING" : null,
					ConvertCompositionModeToShaderKeyword(compositionMode),
				}.Where(x => x != null).ToArray();
				textureOverlayMaterial.SetFloat("_Opacity", visibility ? opacity : 0f);
				Graphics.Blit(baseTexture, destinationTexture, textureOverlayMaterial);
			} finally {
				// The texture slots are emptied even on failure, so the shared material keeps no
				// reference to these textures after the call.
				textureOverlayMaterial.SetTexture("_BaseTexture", null);
				textureOverlayMaterial.SetTexture("_BlendTexture", null);
			}
		}

		/// <summary>
		/// Blits the source into the destination through the copy material, which is also created
		/// on first use.
		/// </summary>
		public static void Copy(RenderTexture destinationTexture, Texture sourceTexture) {
			if (copyMaterial == null) {
				copyMaterial = UnityEngine.Object.Instantiate(Resources.Load<Material>("CyveZo/Plugins/TextureOverlay/Copy"));
			}
			Graphics.Blit(sourceTexture, destinationTexture, copyMaterial);
		}

		/// <summary>
		/// RenderTexture の中身を透明色で塗りつぶします。
		/// </summary>
		public static void ClearRenderTexture(RenderTexture renderTexture) {
			// GL.Clear acts on the active render texture, so the target is made active for a
			// colour-only clear with depth untouched, and the previous one is restored.
			var old = RenderTexture.active;
			try {
				RenderTexture.active = renderTexture;
				GL.Clear(false, true, Color.clear);
			} finally {
				RenderTexture.active = old;
			}
		}

		/// <summary>
		/// "FugaHogeFuga" などから "FUGA_HOGE_FUGA" を作ります。
		/// </summary>
		/// <remarks>
		/// 大文字が連続していた場合は面倒なので一文字ずつ_がつく点に注意。
		/// </remarks>
		private static string ToUpperSnakeCase(string s) {
			return string.Concat(s.Select((x, i) => ((i > 0) && char.IsUpper(x)) ? ("_" + x) : $"{x}")).ToUpper();
		}

		/// <summary>
		/// Built once from every CompositionMode member: the first 11 characters, the length of
		/// "Composition", are removed and the rest is converted, so a member named
		/// CompositionLinearBurn would map to _COMP_LINEAR_BURN.
		/// </summary>
		private static readonly Dictionary<CompositionMode, string> compositionModeToShaderKeyword =
			Enum.GetValues(typeof(CompositionMode)).OfType<CompositionMode>()
			.ToDictionary((CompositionMode compositionMode) => compositionMode, (CompositionMode compositionMode) => ("_COMP_" + ToUpperSnakeCase(compositionMode.ToString().Remove(0, "Composition".Length))));

		/// <summary>
		/// Shared by all calls for the life of the class; ComposeTwo sets its textures, keywords
		/// and opacity anew on each call.
		/// </summary>
		private static Material textureOverlayMaterial = null;

		private static Material copyMaterial = null;
	}
}
