/*
 * Wraps the Triangle component as a bindable view with five float properties: the four edge ratios
 * and a rotation angle. Each defaults to 0 and passes every change on to the component through the
 * setter lambda given to CreateBindableBodyProperty. When the view is added to a GameObject,
 * AddToInMainThread writes all five current values onto the component at once. Code access goes
 * through GetValue and SetValue, so bindings and direct assignment share one store.
 */
using MilaBex.UI.Component;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    /// <summary>
    /// 三角形のビュー
    /// </summary>
    public sealed class Triangle : Graphic<MilaBex.UI.Component.Triangle>
    {
        /// <summary>
        /// All five properties follow one pattern: a float defaulting to 0 whose lambda writes the
        /// new value into the matching field of the component held as Body.
        /// </summary>
        public static readonly BindableProperty TopLeftProperty = CreateBindableBodyProperty<float>(
            nameof(TopLeft),
            typeof(Triangle),
            (body, value) =>
            {
                body.topLeft = value;
            },
            defaultValue : 0f);

        public static readonly BindableProperty TopRightProperty = CreateBindableBodyProperty<float>(
            nameof(TopRight),
            typeof(Triangle),
            (body, value) =>
            {
                body.topRight = value;
            },
            defaultValue : 0f);

        public static readonly BindableProperty BottomRightProperty = CreateBindableBodyProperty<float>(
            nameof(BottomRight),
            typeof(Triangle),
            (body, value) =>
            {
                body.bottomRight = value;
            },
            defaultValue : 0f);

        public static readonly BindableProperty BottomLeftProperty = CreateBindableBodyProperty<float>(
            nameof(BottomLeft),
            typeof(Triangle),
            (body, value) =>
            {
                body.bottomLeft = value;
            },
            defaultValue : 0f);

        /// <summary>
        /// Unlike the edge ratios, the rotation has no stated range, and its value goes to the
        /// component's rotateAngle unchanged.
        /// </summary>
        public static readonly BindableProperty RotateAngleProperty = CreateBindableBodyProperty<float>(
            nameof(RotateAngle),
            typeof(Triangle),
            (body, value) =>
            {
                body.rotateAngle = value;
            },
            defaultValue : 0f);

        /// <summary>
        /// 左上辺の割合
        /// （0～100の間で指定すること。100は対辺）
        /// </summary>
        public float TopLeft
        {
            get => (float)GetValue(TopLeftProperty);
            set => SetValue(TopLeftProperty, value);
        }

        /// <summary>
        /// 右上辺の割合
        /// （0～100の間で指定すること。100は対辺）
        /// </summary>
        public float TopRight
        {
            get => (float)GetValue(TopRightProperty);
            set => SetValue(TopRightProperty, value);
        }

        /// <summary>
        /// 右下辺の割合
        /// （0～100の間で指定すること。100は対辺）
        /// </summary>
        public float BottomRight
        {
            get => (float)GetValue(BottomRightProperty);
            set => SetValue(BottomRightProperty, value);
        }

        /// <summary>
        /// 左下辺の割合
        /// （0～100の間で指定すること。100は対辺）
        /// </summary>
        public float BottomLeft
        {
            get => (float)GetValue(BottomLeftProperty);
            set => SetValue(BottomLeftProperty, value);
        }

        /// <summary>
        /// ポリゴン全体の回転角度
        /// </summary>
        public float RotateAngle
        {
            get => (float)GetValue(RotateAngleProperty);
            set => SetValue(RotateAngleProperty, value);
        }

        /// <summary>
        /// Calls the base first and then writes all five current values onto Body, so the component
        /// matches the view even if no property changes after the view is added.
        /// </summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
        
            Body.topLeft = TopLeft;
            Body.topRight = TopRight;
            Body.bottomRight = BottomRight;
            Body.bottomLeft = BottomLeft;
            Body.rotateAngle = RotateAngle;
        }
    }
}
