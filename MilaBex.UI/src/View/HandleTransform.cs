/*
 * A Transform view carries four one-way bindable properties (material, position, camera, size) and
 * five pointer and drag events. The events are plain C# events raised only through the public On*
 * methods, so whichever code calls those methods decides when subscribers hear about enter, exit
 * and drag. Each On* method does nothing when no handler is attached.
 */
using System;
using UnityEngine;
using MilaBex.UI.Component;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.GenericCamera;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
	public sealed partial class HandleTransform : Mux.Markup.Transform
	{
		/// <summary>
		/// HandleMaterial and SourceCamera both default to null, so a reader must allow for either
		/// being unset.
		/// </summary>
		public static readonly BindableProperty HandleMaterialProperty =
			BindableProperty.Create(nameof(HandleMaterial)
			                      , typeof(Material)
			                      , typeof(HandleTransform)
			                      , default(Material)
			                      , BindingMode.OneWay);

		public static readonly BindableProperty PositionValueProperty =
			BindableProperty.Create(nameof(PositionValue)
			                      , typeof(Vector3)
			                      , typeof(HandleTransform)
			                      , Vector3.zero
			                      , BindingMode.OneWay);

		public static readonly BindableProperty SourceCameraProperty =
			BindableProperty.Create(nameof(SourceCamera)
			                      , typeof(IGenericCamera)
			                      , typeof(HandleTransform)
			                      , default(IGenericCamera)
			                      , BindingMode.OneWay);

		/// <summary>
		/// Size defaults to 1, while PositionValue starts at Vector3.zero.
		/// </summary>
		public static readonly BindableProperty SizeProperty =
			BindableProperty.Create(nameof(Size)
			                      , typeof(float)
			                      , typeof(HandleTransform)
			                      , defaultValue: 1f
			                      , BindingMode.OneWay);

		public Material HandleMaterial
		{
			get => (Material)GetValue(HandleMaterialProperty);
			set => SetValue(HandleMaterialProperty, value);
		}

		/// <summary>
		/// These events are standard .NET delegates, not UnityEvents, so only code handlers can
		/// subscribe, and they must be removed in code.
		/// </summary>
		public event Action<PointerInfo> PointerEnter3D;
		public event Action<PointerInfo> PointerExit3D;
		public event Action<PointerInfo> BeginDrag3D;
		public event Action<PointerInfo> Drag3D;
		public event Action<PointerInfo> EndDrag3D;

		public Vector3 PositionValue
		{
			get => (Vector3)GetValue(PositionValueProperty);
			set => SetValue(PositionValueProperty, value);
		}

		public IGenericCamera SourceCamera
		{
			get => (IGenericCamera)GetValue(SourceCameraProperty);
			set => SetValue(SourceCameraProperty, value);
		}

		public float Size
		{
			get => (float)GetValue(SizeProperty);
			set => SetValue(SizeProperty, value);
		}

		public HandleTransform() => InitializeComponent();

		/// <summary>
		/// The null-conditional invoke skips the call when there are no subscribers, so calling
		/// these methods never throws for a missing handler.
		/// </summary>
		public void OnPointerEnter3D(PointerInfo pointerInfo) => PointerEnter3D?.Invoke(pointerInfo);

		public void OnPointerExit3D(PointerInfo pointerInfo) => PointerExit3D?.Invoke(pointerInfo);

		public void OnBeginDrag3D(PointerInfo pointerInfo) => BeginDrag3D?.Invoke(pointerInfo);

		public void OnDrag3D(PointerInfo pointerInfo) => Drag3D?.Invoke(pointerInfo);

		public void OnEndDrag3D(PointerInfo pointerInfo) => EndDrag3D?.Invoke(pointerInfo);
	}
}
