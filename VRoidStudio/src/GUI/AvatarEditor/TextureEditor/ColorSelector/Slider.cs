/*
 * Slider control for one color channel. It exposes a label, the gradient vertices to draw and a
 * two-way float Value, and derives a read-only IntValue from Value. Whenever Value changes,
 * OnValueChanged rounds it and writes IntValue through the private key, and the OneWayToSource
 * mode pushes that value out to whatever IntValue is bound to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    partial class Slider : Mux.Markup.RectTransform
    {
        /// <summary>
        /// The key is private, so only code inside this class can set IntValue.
        /// </summary>
        static readonly BindablePropertyKey IntValuePropertyKey = BindableProperty.CreateReadOnly(nameof(IntValue), typeof(int), typeof(Slider), 0, BindingMode.OneWayToSource);

        public static readonly BindableProperty LabelProperty      = BindableProperty.Create(nameof(Label), typeof(string), typeof(Slider));
        public static readonly BindableProperty VertsProperty      = BindableProperty.Create(nameof(Verts), typeof(ICollection<UIVertex>), typeof(Slider));
        public static readonly BindableProperty IntValueProperty   = IntValuePropertyKey.BindableProperty;
        public static readonly BindableProperty ValueProperty      = BindableProperty.Create(nameof(Value), typeof(float), typeof(Slider), 0f, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>
        /// Math.Round rounds halves to even, so 126.5 gives 126 and 127.5 gives 128. The value is
        /// already whole by then, so the int cast drops nothing.
        /// </summary>
        static void OnValueChanged(BindableObject sender, object oldValue, object newValue) => sender.SetValue(IntValuePropertyKey, (int)Math.Round((float)newValue));

        /// <summary>
        /// 値に対応したラベル
        /// </summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        /// <summary>
        /// 値が変更されたときに更新する頂点情報
        /// </summary>
        public ICollection<UIVertex> Verts
        {
            get => (ICollection<UIVertex>)GetValue(VertsProperty);
            set => SetValue(VertsProperty, value);
        }

        /// <summary>
        /// 対応するスライダの値を 0-255 の整数で表したもの
        /// </summary>
        public int IntValue => (int)GetValue(IntValueProperty);

        /// <summary>
        /// 対応するスライダの値を浮動小数で表したもの
        /// </summary>
        public float Value {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public Slider()
        {
            InitializeComponent();
        }
    }
}
