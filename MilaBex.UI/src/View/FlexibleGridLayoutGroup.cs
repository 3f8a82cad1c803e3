/*
 * Exposes a grid layout component to Mux markup as bindable properties: spacing, start corner,
 * start axis, a maximum cell size and horizontal and vertical insets. Each property is registered
 * with a lambda that writes its value into the matching member of the component. AwakeInMainThread
 * copies every current value onto the component before the base layout group's awake step runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Mux.Markup;


namespace MilaBex.UI.View
{
    /// <summary>
    /// The generic argument fixes Body's type, so every setter lambda below writes to members of
    /// MilaBex.UI.Component.FlexibleGridLayoutGroup.
    /// </summary>
    public sealed class FlexibleGridLayoutGroup : LayoutGroup<MilaBex.UI.Component.FlexibleGridLayoutGroup>
    {
        public static readonly Xamarin.Forms.BindableProperty SpacingProperty = CreateBindableBodyProperty(
            "Spacing", typeof(FlexibleGridLayoutGroup), (body, value) => body.spacing = value,
            Vector2.zero);
        public Vector2 Spacing
        {
            get { return (Vector2) GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        /// <summary>
        /// Corner and axis reuse Unity's GridLayoutGroup enums, defaulting to UpperLeft and
        /// Horizontal.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty StartCornerProperty = CreateBindableBodyProperty(
            "StartCorner", typeof(FlexibleGridLayoutGroup), (body, value) => body.startCorner = value,
            UnityEngine.UI.GridLayoutGroup.Corner.UpperLeft);
        public UnityEngine.UI.GridLayoutGroup.Corner StartCorner
        {
            get { return (UnityEngine.UI.GridLayoutGroup.Corner) GetValue(StartCornerProperty); }
            set { SetValue(StartCornerProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty StartAxisProperty = CreateBindableBodyProperty(
            "StartAxis", typeof(FlexibleGridLayoutGroup), (body, value) => body.startAxis = value,
            UnityEngine.UI.GridLayoutGroup.Axis.Horizontal);
        public UnityEngine.UI.GridLayoutGroup.Axis StartAxis
        {
            get { return (UnityEngine.UI.GridLayoutGroup.Axis) GetValue(StartAxisProperty); }
            set { SetValue(StartAxisProperty, value); }
        }

        /// <summary>
        /// MaxCellSize and both insets default to zero; their lambdas write to the component's
        /// MaxCellSize, HorizontalInset and VerticalInset members.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty MaxCellSizeProperty = CreateBindableBodyProperty(
            "MaxCellSize", typeof(FlexibleGridLayoutGroup), (body, value) => body.MaxCellSize = value,
            Vector2.zero);
        public Vector2 MaxCellSize
        {
            get { return (Vector2) GetValue(MaxCellSizeProperty); }
            set { SetValue(MaxCellSizeProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty HorizontalInsetProperty = CreateBindableBodyProperty(
            "HorizontalInset", typeof(FlexibleGridLayoutGroup), (body, value) => body.HorizontalInset = value,
            0.0f);
        public float HorizontalInset
        {
            get { return (float) GetValue(HorizontalInsetProperty); }
            set { SetValue(HorizontalInsetProperty, value); }
        }

        public static readonly Xamarin.Forms.BindableProperty VerticalInsetProperty = CreateBindableBodyProperty(
            "VerticalInset", typeof(FlexibleGridLayoutGroup), (body, value) => body.VerticalInset = value,
            0.0f);
        public float VerticalInset
        {
            get { return (float) GetValue(VerticalInsetProperty); }
            set { SetValue(VerticalInsetProperty, value); }
        }

        /// <summary>
        /// Copies all six current property values onto Body, covering values that were set or left
        /// at their defaults before this point. The base is called only afterwards, so the
        /// component already holds these values when the base step runs.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            Body.spacing = Spacing;
            Body.startCorner = StartCorner;
            Body.startAxis = StartAxis;
            Body.MaxCellSize = MaxCellSize;
            Body.HorizontalInset = HorizontalInset;
            Body.VerticalInset = VerticalInset;
            base.AwakeInMainThread();
        }
    }
}
