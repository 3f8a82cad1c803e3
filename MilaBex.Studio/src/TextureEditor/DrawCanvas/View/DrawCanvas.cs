/*
 * Exposes a drawing canvas as a bindable markup component and forwards its bound inputs to an
 * underlying body component. Seven inputs share one change callback that re-runs the whole body
 * setup: the context, the view model, three materials, the camera and the destination image. That
 * way the body is configured with whatever values are current, whichever of them arrives last.
 * Setup also runs once after awake, and it does nothing while no body exists. The screen
 * transform, clear color and guide texture are pushed to the body one by one as they change.
 * Pointer-inside state flows the other way: the body raises an event and the component copies the
 * value into a read-only property.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.Studio.TextureEditor.DrawCanvas.Model;
using MilaBex.UI;
using CyveZo.Editing;
using Xamarin.Forms;
using Color = UnityEngine.Color;
using DrawCanvasBody = MilaBex.Studio.TextureEditor.DrawCanvas.Component.DrawCanvas;

namespace MilaBex.Studio.TextureEditor.DrawCanvas.View
{
    using Camera = UnityEngine.Camera;
    using Color = UnityEngine.Color;
    using RawImage = UnityEngine.UI.RawImage;
    using Texture = UnityEngine.Texture;

    public sealed class DrawCanvas : Component<DrawCanvasBody>
    {
        /// <summary>
        /// Every setup input declared from here through DestinationRawImageProperty passes
        /// OnSetupPropertyChanged. Changing any one of them re-runs Body.Setup with all current
        /// values rather than patching a single field.
        /// </summary>
        public static readonly BindableProperty CyveZoContextProperty =
            BindableProperty.Create(nameof(CyveZoContext), typeof(Context), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public Context CyveZoContext { get => (Context)GetValue(CyveZoContextProperty); set => SetValue(CyveZoContextProperty, value); }

        public static readonly BindableProperty TextureEditorViewModelProperty =
            BindableProperty.Create(nameof(TextureEditorViewModel), typeof(TextureEditor.ViewModel), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public TextureEditor.ViewModel TextureEditorViewModel { get => (TextureEditor.ViewModel)GetValue(TextureEditorViewModelProperty); set => SetValue(TextureEditorViewModelProperty, value); }

        public static readonly BindableProperty AlphaBlendMaterialProperty =
            BindableProperty.Create(nameof(AlphaBlendMaterial), typeof(Material), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public Material AlphaBlendMaterial { get => (Material)GetValue(AlphaBlendMaterialProperty); set => SetValue(AlphaBlendMaterialProperty, value); }

        public static readonly BindableProperty CheckerMaterialProperty =
            BindableProperty.Create(nameof(CheckerMaterial), typeof(Material), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public Material CheckerMaterial { get => (Material)GetValue(CheckerMaterialProperty); set => SetValue(CheckerMaterialProperty, value); }

        public static readonly BindableProperty DrawCursorMaterialProperty =
            BindableProperty.Create(nameof(DrawCursorMaterial), typeof(Material), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public Material DrawCursorMaterial { get => (Material)GetValue(DrawCursorMaterialProperty); set => SetValue(DrawCursorMaterialProperty, value); }

        public static readonly BindableProperty UICameraProperty =
            BindableProperty.Create(nameof(UICamera), typeof(Camera), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public Camera UICamera { get => (Camera)GetValue(UICameraProperty); set => SetValue(UICameraProperty, value); }

        public static readonly BindableProperty DestinationRawImageProperty =
            BindableProperty.Create(nameof(DestinationRawImage), typeof(RawImage), typeof(DrawCanvas), null, BindingMode.OneWay, null, OnSetupPropertyChanged);
        public RawImage DestinationRawImage { get => (RawImage)GetValue(DestinationRawImageProperty); set => SetValue(DestinationRawImageProperty, value); }

        /// <summary>
        /// Unlike the setup inputs, this helper takes a lambda that writes the new value straight
        /// onto the body, so a change does not re-run Setup. The default is
        /// ScreenTransform.Identity.
        /// </summary>
        public static readonly BindableProperty ScreenTransformProperty =
            Component<DrawCanvasBody>.CreateBindableBodyProperty<ScreenTransform>(
                "ScreenTransform",
                typeof(DrawCanvas),
                (sender, value) => sender.ScreenTransform = value,
                ScreenTransform.Identity
            );
        public ScreenTransform ScreenTransform { get => (ScreenTransform)GetValue(ScreenTransformProperty); set => SetValue(ScreenTransformProperty, value); }

        /// <summary>
        /// Same per-property forwarding as ScreenTransform, with Colors.Gray20 as the default.
        /// </summary>
        public static readonly BindableProperty ClearColorProperty =
            Component<DrawCanvasBody>.CreateBindableBodyProperty<Color>(
                nameof(ClearColor),
                typeof(DrawCanvas),
                (sender, value) => sender.ClearColor = value,
                Colors.Gray20
            );
        public Color ClearColor { get => (Color)GetValue(ClearColorProperty); set => SetValue(ClearColorProperty, value); }
        
        /// <summary>
        /// No default is passed here, unlike the two properties above.
        /// </summary>
        public static readonly BindableProperty GuideTextureProperty =
            Component<DrawCanvasBody>.CreateBindableBodyProperty<Texture>(
                nameof(GuideTexture),
                typeof(DrawCanvas),
                (sender, value) => sender.GuideTexture = value
            );
        public Texture GuideTexture { get => (Texture)GetValue(GuideTextureProperty); set => SetValue(GuideTextureProperty, value); }

        /// <summary>
        /// The key is private, so only this class can write IsPointerInSelf. OneWayToSource makes a
        /// binding carry the value out to its source and never in.
        /// </summary>
        private static readonly BindablePropertyKey s_isPointerInSelfPropertyKey =
            BindableProperty.CreateReadOnly(nameof(IsPointerInSelf), typeof(bool), typeof(DrawCanvas), false, BindingMode.OneWayToSource);
        public static readonly BindableProperty IsPointerInSelfProperty =
            s_isPointerInSelfPropertyKey.BindableProperty;
        public bool IsPointerInSelf => (bool)GetValue(IsPointerInSelfProperty);

        /// <summary>
        /// Static callback shared by all setup inputs; it casts the sender back to the instance and
        /// rebuilds the body setup.
        /// </summary>
        private static void OnSetupPropertyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((DrawCanvas)sender).SetupBody();
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();

            // Property changes that arrive while Body is null are dropped by the early return in
            // SetupBody. Calling it here, after the base awake, pushes the current values to the
            // body.
            SetupBody();
        }

        private void SetupBody()
        {
            // With no body there is nothing to configure, so the values wait for the next
            // SetupBody call.
            if (Body == null)
            {
                return;
            }
            // The tablet plugin argument becomes null if the view model or its GlobalBus is null,
            // through the null-conditional chain.
            Body.Setup(
                CyveZoContext,
                TextureEditorViewModel,
                AlphaBlendMaterial,
                CheckerMaterial,
                DrawCursorMaterial,
                UICamera,
                DestinationRawImage,
                TextureEditorViewModel?.GlobalBus?.UnityTabletPlugin);
            // Copies the individually forwarded values as well, so the body holds the current
            // transform, color and guide texture right after setup and not only after their next
            // change.
            Body.ScreenTransform = ScreenTransform;
            Body.ClearColor = ClearColor;
            Body.GuideTexture = GuideTexture;
            Body.IsPointerInSelfUpdated += OnIsPointerInSelfUpdated;
            // Seeds the read-only property from the body's current state, so it is correct before
            // the first update event fires.
            SetValue(s_isPointerInSelfPropertyKey, Body.IsPointerInSelf);
        }

        private void OnIsPointerInSelfUpdated()
        {
            var body = Body;
            // Reads Body again each time and reports false if the body is gone, instead of
            // dereferencing null.
            SetValue(s_isPointerInSelfPropertyKey, body != null && body.IsPointerInSelf);
        }
    }
}
