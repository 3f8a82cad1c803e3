/*
 * Draws a pointer overlay with one material on a set of meshes, every frame. Callers pass in the
 * target meshes, the pointer's position and direction, and its radius, line width and colour
 * through the public methods. Update does nothing until SetTargetMeshes has been called. After
 * that, DrawPointer writes the pointer values into one MaterialPropertyBlock and queues each
 * target mesh with Graphics.DrawMesh, which draws only for the current frame, so the drawing is
 * repeated in every Update. Pointer values that were never set stay at their zero defaults.
 */
using System.Linq ;
using UnityEngine ;

namespace VRoidStudio.Application.PointerOverlay
{
	/// <summary>
	/// 各種オーバーレイマネージャへ必要な情報を伝達する。
	/// 本クラスは各種描画処理のエントリポイント的な使用を前提とする。
	/// </summary>
	internal class PointerOverlayManager : UnityEngine.MonoBehaviour
	{
		public Material pointerOverlayMaterial ;

		private MaterialPropertyBlock			_materialPropertyBlock ;

		private PointerOverlayTargetMesh[]	_targetMeshes ;

		private Vector3	_pointerPosition ;
		private Vector3	_pointerDirection ;
		private float		_pointerRadius ;
		private float		_pointerLineWidth ;
		private Color		_pointerColor ;

		//===================================================================================

		private void Awake()
		{
			_materialPropertyBlock = new MaterialPropertyBlock() ;
		}

		//===================================================================================

		private void Update()
		{
			if ( _targetMeshes == null ) return ;

			DrawPointer() ;
		}

		//===================================================================================

		/// <summary> ポインタ描画対象のメッシュ情報を設定する。 </summary>
		public void SetTargetMeshes( System.Collections.Generic.IEnumerable<PointerOverlayTargetMesh> targetMeshes )
		{
			// Copies the sequence into an array, so later changes to the source do not change what
			// is drawn. A null argument throws, and an empty one leaves Update drawing nothing.
			_targetMeshes = targetMeshes.ToArray() ;
		}

		/// <summary> ポインタ座標を設定する。 </summary>
		public void MovePointer( Vector3 position, Vector3 direction )
		{
			_pointerPosition = position ;
			_pointerDirection = direction ;
		}

		/// <summary> ポインタパラメータを設定する。 </summary>
		public void SetPointerParameter( float radius, float lineWidth, Color color )
		{
			_pointerRadius = radius ;
			_pointerLineWidth = lineWidth ;
			_pointerColor = color ;
		}

		/// <summary> ポインタを描画する。 </summary>
		private void DrawPointer()
		{
			if ( _materialPropertyBlock == null || _targetMeshes == null ) return ;

			// Builds two axes across the pointer direction. For direction (0,0,1), U = up × dir =
			// (1,0,0) and V = U × dir = (0,-1,0). When the direction is parallel to up or is zero,
			// the first cross product is zero and both axes come out as zero vectors.
			var pointerTangentBasisU = Vector3.Cross( Vector3.up, _pointerDirection ).normalized ;
			var pointerTangentBasisV = Vector3.Cross( pointerTangentBasisU, _pointerDirection ).normalized ;
			_materialPropertyBlock.SetVector(	"_PointerPosition", _pointerPosition ) ;
			_materialPropertyBlock.SetVector(	"_PointerDirection", _pointerDirection ) ;
			_materialPropertyBlock.SetVector(	"_PointerTangentBasisU", pointerTangentBasisU ) ;
			_materialPropertyBlock.SetVector(	"_PointerTangentBasisV", pointerTangentBasisV ) ;
			_materialPropertyBlock.SetColor(	"_PointerColor", _pointerColor ) ;
			_materialPropertyBlock.SetFloat(	"_PointerRadius", _pointerRadius ) ;
			_materialPropertyBlock.SetFloat(	"_PointerLineWidth", _pointerLineWidth ) ;

			foreach ( var overlayTargetMesh in _targetMeshes )
			{
				var mesh		= overlayTargetMesh.Mesh ;
				var position	= overlayTargetMesh.Position ;
				var rotation	= overlayTargetMesh.Rotation ;
				// Layer 0 with a null camera draws in all cameras, on submesh 0, with no shadow
				// casting or receiving and no light probes. Every mesh shares the same property
				// block, so all of them get the same pointer values.
				UnityEngine.Graphics.DrawMesh( mesh, position, rotation, pointerOverlayMaterial, 0, null, 0, _materialPropertyBlock, false, false, false ) ;
			}
		}
	}

	/// <summary>
	/// Placement of one overlay mesh, fixed at construction. It carries position and rotation only,
	/// so the mesh is drawn at unit scale.
	/// </summary>
	internal class PointerOverlayTargetMesh
	{
		public Mesh			Mesh		{ get ; private set ; }
		public Vector3		Position	{ get ; private set ; }
		public Quaternion	Rotation	{ get ; private set ; }

		public PointerOverlayTargetMesh( Mesh mesh, Vector3 position, Quaternion rotation )
		{
			Mesh		= mesh ;
			Position	= position ;
			Rotation	= rotation ;
		}
	}
}
