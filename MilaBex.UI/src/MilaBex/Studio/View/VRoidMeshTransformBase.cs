/*
 * Keeps a Unity mesh in step with a VRoid mesh skinned by a matrix, and shows it through a mesh
 * filter and a renderer that the constructor adds as children and binds to UnityMesh and Material.
 * Changing Mesh or Matrix re-runs the skinning through one shared change handler, but only once
 * UnityMesh exists. AwakeInMainThread creates that mesh when none was assigned and does the first
 * skinning. DestroyMuxInMainThread destroys it again.
 */
using System ;
using Mux.Markup ;
using UnityEngine ;
using CyveZo.Common ;
using CyveZo.Common.Types ;
using CyveZo.Common.Algorithm ;
using CyveZo.Common.Unity ;
using Vector2		= UnityEngine.Vector2 ;
using Vector3		= UnityEngine.Vector3 ;
using Vector4		= UnityEngine.Vector4 ;
using Matrix4x4	= UnityEngine.Matrix4x4 ;
using Xamarin.Forms ;
using Xamarin.Forms.Xaml ;

namespace MilaBex.Studio.View
{
	/// <summary> VRoidのメッシュをUnityのメッシュに設定する基底クラス。 </summary>
	public abstract class VRoidMeshTransformBase : Mux.Markup.Transform
	{
		/// <summary> <see cref="Xamarin.Forms.BindableProperty"/> VRoidのメッシュ。 </summary>
		public static readonly BindableProperty MeshProperty
			= BindableProperty.Create( "Mesh", typeof( UnresolvedMesh ), typeof( VRoidMeshTransformBase ), null, BindingMode.OneWay, null, OnMeshPropertyChanged ) ;
		/// <summary> メッシュ。 </summary>
		public UnresolvedMesh Mesh
		{
			get => GetValue( MeshProperty ) as UnresolvedMesh ;
			set => SetValue( MeshProperty, value ) ;
		}

		/// <summary> <see cref="Xamarin.Forms.BindableProperty"/> Unityのメッシュ。 </summary>
		public static readonly BindableProperty UnityMeshProperty
			= BindableProperty.Create( "UnityMesh", typeof( UnityEngine.Mesh ), typeof( VRoidMeshTransformBase ), null, BindingMode.OneWay ) ;
		/// <summary> メッシュ。 </summary>
		public UnityEngine.Mesh UnityMesh
		{
			get => GetValue( UnityMeshProperty ) as UnityEngine.Mesh ;
			set => SetValue( UnityMeshProperty, value ) ;
		}

		/// <summary> <see cref="Xamarin.Forms.BindableProperty"/> スキンメッシュをスキニングさせるための行列。 </summary>
		public static readonly BindableProperty MatrixProperty
			= BindableProperty.Create( "Matrix", typeof( Matrix4x4 ), typeof( VRoidMeshTransformBase ), Matrix4x4.identity, BindingMode.OneWay, null, OnMeshPropertyChanged ) ;
		/// <summary> スキンメッシュをスキニングさせるための行列。 </summary>
		public Matrix4x4 Matrix
		{
			get => (Matrix4x4)GetValue( MatrixProperty ) ;
			set => SetValue( MatrixProperty, value ) ;
		}

		/// <summary> <see cref="Xamarin.Forms.BindableProperty"/> The material the mesh is drawn with. </summary>
		public static readonly BindableProperty MaterialProperty
			= BindableProperty.Create( "Material", typeof( Material ), typeof( VRoidMeshTransformBase ), null, BindingMode.OneWay ) ;
		/// <summary> The material the mesh is drawn with. </summary>
		public Material Material
		{
			get => GetValue( MaterialProperty ) as Material ;
			set => SetValue( MaterialProperty, value ) ;
		}

		//===================================================================================

		/// <summary> The Unity mesh is drawn by a mesh filter and renderer on this transform's GameObject. </summary>
		protected VRoidMeshTransformBase()
		{
			var filter = new Mux.Markup.MeshFilter() ;
			// The filter reads UnityMesh through a binding, so it only sees the mesh again when
			// UnityMesh raises a property change; ResetUnityMesh relies on this.
			filter.SetBinding( Mux.Markup.MeshFilter.MeshProperty, new Binding( nameof( UnityMesh ), source: this ) ) ;
			Add( filter ) ;
			var renderer = new Mux.Markup.MeshRenderer() ;
			renderer.SetBinding( Mux.Markup.MeshRenderer.MaterialProperty, new Binding( nameof( Material ), source: this ) ) ;
			Add( renderer ) ;
		}

		/// <summary>
		/// Shared by Mesh and Matrix, so changing either one re-skins. UnityMesh has no handler, so
		/// assigning it alone does not fill it.
		/// </summary>
		private static void OnMeshPropertyChanged( BindableObject sender, object oldValue, object newValue )
		{
			var instance = (VRoidMeshTransformBase)sender ;
			instance.OnMeshPropertyChanged() ;
		}

		/// <summary> スキニングしたメッシュを <see cref="UnityMesh"/> に設定する。 </summary>
		private void OnMeshPropertyChanged()
		{
			// ヌルならスキップ
			if ( UnityMesh == null || Mesh == null ) return ;
			// スキニングし、設定しなおす
			var mesh = SkinningUtil.Transform( Mesh, Matrix ) ;
			// While UnityMesh is still null, which is normally the case before AwakeInMainThread,
			// the change is dropped. Awake then does the same skinning with whatever Mesh and
			// Matrix hold by then.
			MeshUtil.SetVRoidToUnity( UnityMesh, mesh ) ;
			ResetUnityMesh() ;
		}

		/// <summary>
		/// The mesh is filled in place, so UnityMesh still holds the same instance. A
		/// BindableObject raises no change when the same value is set again, so setting null and
		/// then the mesh forces two notifications, and the bound MeshFilter is handed the refilled
		/// mesh.
		/// </summary>
		private void ResetUnityMesh()
		{
			var m = UnityMesh ;
			UnityMesh = null ;
			UnityMesh = m ;
		}

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread() ;
			// Creates the target mesh only when none was bound or assigned, so a mesh supplied
			// from outside is filled rather than replaced.
			if ( UnityMesh == null ) UnityMesh = new UnityEngine.Mesh() ;
			// ヌルならスキップ
			if ( Mesh == null ) return ;
			// スキニングし、設定しなおす
			var mesh = SkinningUtil.Transform( Mesh, Matrix ) ;
			MeshUtil.SetVRoidToUnity( UnityMesh, mesh ) ;
			ResetUnityMesh() ;
		}

		protected override void DestroyMuxInMainThread()
		{
			// Destroys whichever mesh UnityMesh holds, whether Awake created it or it was assigned
			// from outside. The property is cleared before the base teardown, so the bound filter
			// is given null.
			if ( UnityMesh != null ) UnityEngine.Object.DestroyImmediate( UnityMesh ) ;
			UnityMesh = null ;
			base.DestroyMuxInMainThread() ;
		}
	}
}
