/*
 * Holds at most one drawing target, built from an editable image of a model. SetTarget turns the
 * image's inactive layer tree into an active layer group and hands it to a new TargetData. The
 * TargetData owns that group, an ARGB32 render texture, a resource pool and, when a mesh is given,
 * generated 3D brush data. Edits go to the active group, Render composes it into the texture, and
 * SynchronizeToInactive writes the group back to the model. TargetData also converts brush radii
 * between UV and world space for the 2D and 3D views.
 */
using System;
using UnityEngine;


using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Revision;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

using Brush3d = CyveZo.Draw.Brush.Brush3d;
using BitmapFormat = CyveZo.Draw.BitmapFormat;
using CyveZo.Draw.Brush;
using CyveZo.Draw.TiledBitmap;
using static CyveZo.Common.Algorithm.LayerCompositionUtil;

namespace CyveZo.Editing
{
	public sealed class DrawContext
	{
		public sealed class TargetData : DisposableBase
		{
			/// <summary>
			/// Receives every resource moved out of a TargetData so they are released together on
			/// dispose. The 3D data may be null.
			/// </summary>
			private sealed class DisposeData : IDisposeData
			{
				private readonly ActiveLayerGroup layerGroup;
				private readonly RenderTexture renderedTexture;
				private readonly ResourcePool resourcePool;
				private readonly Brush3d.Info3dGenerated info3dGenerated;

				public DisposeData( ActiveLayerGroup layerGroup, RenderTexture renderedTexture, ResourcePool resourcePool, Brush3d.Info3dGenerated info3dGenerated )
				{
					this.layerGroup = layerGroup;
					this.renderedTexture = renderedTexture;
					this.resourcePool = resourcePool;
					this.info3dGenerated = info3dGenerated;
				}

				public void DoDispose()
				{
					layerGroup.Dispose();
					UnityEngine.Object.Destroy( renderedTexture );
					resourcePool.Dispose();
					if ( info3dGenerated != null )
						info3dGenerated.Dispose();
				}
			}

			public readonly EditableImagePath editableImagePath;
			public readonly BitmapSize bitmapSize;
			/// <summary>
			/// Not readonly, because ReplaceRootActiveLayerGroupWithInactiveLayerGroup swaps in a
			/// new group.
			/// </summary>
			private UnmanagedReferenceMember< ActiveLayerGroup > _layerGroup;
			private readonly UnmanagedReferenceMember< RenderTexture > _renderedTexture;
			private readonly UnmanagedReferenceMember< ResourcePool > _resourcePool;
			public readonly Brush3d.Info3dSpecified info3dSpecified;
			private readonly UnmanagedReferenceMember< Brush3d.Info3dGenerated > _info3dGenerated;
			/// <summary>
			/// Passed to the composition call in Render, together with the pool and layer group.
			/// </summary>
			private Unity.Jobs.JobHandle updateJobHandle;

			public RenderTexture RenderedTexture
			{
				get
				{
					DisposeCheck();
					return _renderedTexture.Body;
				}
			}

			public ResourcePool ResourcePool
			{
				get
				{
					DisposeCheck();
					return _resourcePool.Body;
				}
			}

			public Brush3d.Info3dGenerated Info3dGenerated
			{
				get
				{
					DisposeCheck();
					return _info3dGenerated?.Body;
				}
			}

			public Unity.Jobs.JobHandle UpdateJobHandle
			{
				get
				{
					DisposeCheck();
					return updateJobHandle;
				}
				set
				{
					DisposeCheck();
					updateJobHandle = value;
				}
			}

			/// <summary>
			/// A null mesh gives no 3D info, and the radius methods then fall back to their no-3D
			/// results. The passed layerGroup becomes owned by this object, and it is disposed here
			/// if construction fails.
			/// </summary>
			public TargetData( EditableImagePath editableImagePath, BitmapSize bitmapSize, ActiveLayerGroup layerGroup, UnresolvedMesh mesh )
			{
				Brush3d.Info3dSpecified info3dSpecified =
					( mesh == null
					  ? null
					  : new Brush3d.Info3dSpecified( mesh, bitmapSize ) );
				// If any step throws, each member created so far is moved out and released.
				// Finalization is suppressed because the object never finished building, and the
				// exception is rethrown.
				try
				{
					this.editableImagePath = editableImagePath;
					this.bitmapSize = bitmapSize;

					_layerGroup = new UnmanagedReferenceMember<ActiveLayerGroup>( layerGroup );

					// Texture matches the bitmap size, has no depth buffer, and wraps with Repeat
					// on both axes.
					_renderedTexture = new UnmanagedReferenceMember<RenderTexture>( new RenderTexture( bitmapSize.x, bitmapSize.y, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default ) );
					_renderedTexture.Body.Create();
					_renderedTexture.Body.wrapModeU = TextureWrapMode.Repeat;
					_renderedTexture.Body.wrapModeV = TextureWrapMode.Repeat;

					_resourcePool = new UnmanagedReferenceMember<ResourcePool>( new ResourcePool( bitmapSize ) );

					this.info3dSpecified = info3dSpecified;
					if ( info3dSpecified != null )
						_info3dGenerated = new UnmanagedReferenceMember<Brush3d.Info3dGenerated>( Brush3d.Info3dGenerated.Generate( info3dSpecified ) );

					// Composes once so RenderedTexture has content as soon as the object exists.
					Render();
				}
				catch
				{
					if ( _layerGroup != null )
						_layerGroup.MoveOut().Dispose();
					if ( _renderedTexture != null )
						UnityEngine.Object.Destroy( _renderedTexture.MoveOut() );
					if ( _resourcePool != null )
						_resourcePool.MoveOut().Dispose();
					if ( _info3dGenerated != null )
						_info3dGenerated.MoveOut().Dispose();
					GC.SuppressFinalize( this );
					throw;
				}
			}

			protected override IDisposeData MoveToDisposeData()
			{
				return new DisposeData( _layerGroup.MoveOut(), _renderedTexture.MoveOut(), _resourcePool.MoveOut(), _info3dGenerated?.MoveOut() );
			}

			public void Render()
			{
				DisposeCheck();
				LayerCompositionUtil.ComposeToRenderTextureWithResourcePool( _resourcePool.Body, _layerGroup.Body, RenderedTexture, updateJobHandle );
			}

			public bool HasRasterLayer( string nodeId )
			{
				DisposeCheck();
				return ( _layerGroup.Body.GetRasterLayer( nodeId ) != null );
			}

			/// <summary>
			/// Returns null when no raster layer has this node id.
			/// </summary>
			public TiledBitmap< BitmapFormat.RGBA8.PixelType > GetTiledBitmap( string nodeId )
			{
				DisposeCheck();
				return _layerGroup.Body.GetRasterLayer( nodeId )?.TiledBitmap;
			}

			/// <summary>
			/// Unlike GetTiledBitmap, a missing layer throws instead of returning null. The given
			/// bitmap replaces the layer's current one.
			/// </summary>
			public void MoveTiledBitmapIntoRasterLayer( string nodeId, TiledBitmap< BitmapFormat.RGBA8.PixelType > tiledBitmap )
			{
				DisposeCheck();
				ActiveRasterLayer activeRasterLayer = _layerGroup.Body.GetRasterLayer( nodeId );
				if ( activeRasterLayer == null )
					throw new InvalidOperationException( $"RasterLayer with node id {nodeId} doesnot exist" );
				activeRasterLayer.TiledBitmap = tiledBitmap;
			}

			/// <summary>
			/// Builds an inactive group from the model's current root and the active group, then
			/// stores it as the new root of the image at editableImagePath.
			/// </summary>
			public void SynchronizeToInactive( Model model )
			{
				DisposeCheck();
				EditableImage editableImage = model.GetEditableImage( editableImagePath );
				InactiveLayerGroup inactiveLayerGroup = LayerTreeSynchronizationUtil.CreateSyncedWithActive( editableImage.RootLayerGroup, _layerGroup.Body );
				editableImage.RootLayerGroup = inactiveLayerGroup;
			}

			public void SetViewport( BitmapSize viewportSize, Matrix4x4 vp )
			{
				DisposeCheck();
				_info3dGenerated?.Body?.SetViewport( viewportSize, vp );
			}

			public void SetEditableImageLayerTreeParameterSet( string nodeId, LayerTreeParameterSet parameterSet )
			{
				DisposeCheck();
				ActiveLayerTree targetLayerTree = _layerGroup.Body.GetLayerTree( nodeId );
				if ( targetLayerTree == null )
					throw new ArgumentException( $"NodeId {nodeId} not found" );
				targetLayerTree.ParameterSet = parameterSet;
			}

			public void SetEditableImageRasterLayerParameterSet( string nodeId, RasterLayerParameterSet parameterSet )
			{
				DisposeCheck();
				ActiveRasterLayer targetRasterLayer = _layerGroup.Body.GetRasterLayer( nodeId );
				if ( targetRasterLayer == null )
					throw new ArgumentException( $"NodeId {nodeId} not found" );
				targetRasterLayer.ParameterSet = parameterSet;
			}

			/// <summary>
			/// The new active group is created before the old one is disposed, so a failing
			/// conversion leaves the current group in place.
			/// </summary>
			public void ReplaceRootActiveLayerGroupWithInactiveLayerGroup( InactiveLayerGroup inactiveLayerGroup )
			{
				DisposeCheck();
				var activeLayerGroup = ActiveLayerGroup.CreateWithInactive( inactiveLayerGroup );
				_layerGroup.MoveOut().Dispose();
				_layerGroup = new UnmanagedReferenceMember<ActiveLayerGroup>( activeLayerGroup );
			}

			/// <summary>
			/// Returns the radius to use in the 2D texture view. Without 3D data, and for UV sizes,
			/// the radius is returned unchanged. For World sizes, the radius is first scaled by
			/// sqrt(meshArea / uvUsageRatio / NumPixels). The result is then divided by
			/// sqrt(worldUvRatio / NumPixels) for the texel under the brush. Example: NumPixels
			/// 100, meshArea 4, uvUsageRatio 1 gives a scale of 0.2·radius. With a texel
			/// worldUvRatio of 16 the divisor is 0.4, so the result is 0.5·radius.
			/// </summary>
			public float GetBrushRadiusFor2dView( SizeSpace sizeSpace, Vector2 position, float radius )
			{
				DisposeCheck();

				if ( _info3dGenerated == null || info3dSpecified == null )
					return radius;

				Brush3d.Info3dGenerated info3dGenerated = _info3dGenerated.Body;

				switch ( sizeSpace )
				{
					case SizeSpace.UV:
						{
							return radius;
						}
					case SizeSpace.World:
						{
							float scale = radius * Mathf.Sqrt( info3dGenerated.meshArea / info3dGenerated.uvUsageRatio / bitmapSize.NumPixels );

							// The position is floored and clamped into the bitmap, so points
							// outside still read an edge texel.
							int brushPositionX = Mathf.Clamp( Mathf.FloorToInt( position.x ), 0, bitmapSize.x - 1 );
							int brushPositionY = Mathf.Clamp( Mathf.FloorToInt( position.y ), 0, bitmapSize.y - 1 );
							// Row-major index. With width 512, position (3.7, 2.2) becomes texel
							// (3, 2), which is index 1027.
							Brush3d.UvWorldElement uvWorldElement = info3dGenerated.UvWorldMap[ brushPositionY * bitmapSize.x + brushPositionX ];
							// A texel not covered by any face has no ratio, so the unscaled radius
							// is used.
							if ( uvWorldElement.faceId == Brush3d.UvWorldElement.faceIdNull )
								return radius;

							return scale / Mathf.Sqrt( uvWorldElement.worldUvRatio / bitmapSize.NumPixels );
						}
				}

				throw new InvalidOperationException( $"Unknown {nameof( SizeSpace )}: {sizeSpace}" );
			}

			/// <summary>
			/// Returns the radius to use in the 3D view. Without 3D data it returns radius·0.0001.
			/// </summary>
			public float GetBrushRadiusFor3dView( SizeSpace sizeSpace, Vector2 position, float radius )
			{
				DisposeCheck();

				if ( _info3dGenerated == null || info3dSpecified == null )
					return radius * 0.0001f;

				Brush3d.Info3dGenerated info3dGenerated = _info3dGenerated.Body;

				switch ( sizeSpace )
				{
					case SizeSpace.UV:
						{
							// UV size needs the world/UV ratio at the screen position. If
							// unprojection fails, the radius is 0.
							if ( !Brush3d.UnprojectUtil.UnprojectForWorldUvRatio( info3dGenerated.ViewportSize, info3dGenerated.ProjWorldMap, position, out float worldUvRatio ) )
								return 0;
							return radius * Mathf.Sqrt( worldUvRatio / bitmapSize.NumPixels );
						}
					case SizeSpace.World:
						{
							// Same world scale factor that GetBrushRadiusFor2dView uses, with no
							// per-texel correction.
							return radius * Mathf.Sqrt( info3dGenerated.meshArea / info3dGenerated.uvUsageRatio / bitmapSize.NumPixels );
						}
				}

				// Reached only for SizeSpace values other than UV and World.
				throw new InvalidOperationException( $"Unknown {nameof( SizeSpace )}: {sizeSpace}" );
			}
		}


		private readonly RevisionCounter revisionCounter;
		private TargetData target;
		/// <summary>
		/// Throws when no target is set; check IsTargetSet first.
		/// </summary>
		public TargetData Target
		{
			get
			{
				if ( target == null )
					throw new InvalidOperationException( "Target is not set" );
				return target;
			}
		}
		public bool IsTargetSet => ( target != null );

		private bool isDisposed;

		public DrawContext()
		{
			revisionCounter = new RevisionCounter();
			target = null;
		}

		/// <summary>
		/// The new target is fully built before the old one is disposed. If building throws, the
		/// previous target stays set.
		/// </summary>
		public void SetTarget( Model model, EditableImagePath path, UnresolvedMesh mesh )
		{
			EditableImage editableImage = model.GetEditableImage( path );
			ActiveLayerGroup layerGroup = ActiveLayerGroup.CreateWithInactive( editableImage.RootLayerGroup );

			var targetCandidate = new TargetData(
				path,
				editableImage.TiledBitmapProperty.bitmapSize,
				layerGroup,
				mesh
				);

			target?.Dispose();
			target = targetCandidate;
		}

		public void ClearTarget()
		{
			target?.Dispose();
			target = null;
		}

		/// <summary>
		/// The finalizer releases any target still set.
		/// </summary>
		~DrawContext()
		{
			target?.Dispose();
			target = null;
		}
	}
}
