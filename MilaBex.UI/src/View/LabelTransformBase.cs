/*
 * Abstract base for label elements that turns one Typography choice into a font size, line height
 * and font, published through read-only bindable properties. Update recomputes them from the
 * s_typographies table and, for the font, from the Resources of a ViewModelBase binding context.
 * It runs on awake, on each binding context change and on each Typography change. Alignment,
 * Color, FlexibleWidth and RaycastTarget are plain bindable settings that Update does not touch.
 */
using System;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using Font = UnityEngine.Font;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.UI.View
{
    /// <summary>
    /// Text Labelトランスフォームの基底クラス
    /// </summary>
    public abstract class LabelTransformBase : RectTransform
    {
        /// <summary>
        /// Chooses which font Update takes from the view model's resources: Regular maps to
        /// RegularFont, Bold to BoldFont.
        /// </summary>
        protected enum FontWeight
        {
            Regular,
            Bold
        }

        /// <summary>
        /// Size and line height per Typography, e.g. TitleM gives 20 and 28 in bold. TitleS and
        /// BodyM share 16/24 and differ only in weight. A Typography value missing here makes the
        /// indexer in Update throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Typography, (float fontSize, float lineHeight, FontWeight fontWeight)>
            s_typographies =
                new Dictionary<Typography, (float fontSize, float lineHeight, FontWeight fontWeight)>
                {
                    {Typography.TitleL, (32, 40, FontWeight.Bold)},
                    {Typography.TitleM, (20, 28, FontWeight.Bold)},
                    {Typography.TitleS, (16, 24, FontWeight.Bold)},
                    {Typography.TitleXS, (14, 22, FontWeight.Bold)},
                    {Typography.TitleXXS, (12, 16, FontWeight.Bold)},
                    {Typography.BodyM, (16, 24, FontWeight.Regular)},
                    {Typography.CaptionM, (14, 22, FontWeight.Regular)},
                    {Typography.BodyS, (14, 22, FontWeight.Regular)},
                    {Typography.CaptionS, (12, 16, FontWeight.Regular)},
                };

        /// <summary>
        /// <see cref="Typography"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="Typography"/></value>
        public static readonly BindableProperty TypographyProperty =
            BindableProperty.Create(
                nameof(Typography),
                typeof(Typography),
                typeof(LabelTransformBase),
                Typography.BodyM,
                BindingMode.OneWay,
                null,
                OnTypographyChanged);

        /// <summary>
        /// フォントサイズ / 行間の設定
        /// </summary>
        /// <value>フォントサイズ / 行間設定</value>
        public Typography Typography
        {
            // The default is BodyM, so until another value is set Update yields size 16, line
            // height 24 and the regular font.
            get => (Typography) GetValue(TypographyProperty);
            set => SetValue(TypographyProperty, value);
        }

        /// <summary>
        /// <see cref="Alignment"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="Alignment"/></value>
        public static readonly BindableProperty AlignmentProperty =
            BindableProperty.Create(
                nameof(Alignment),
                typeof(TextAnchor),
                typeof(LabelTransformBase),
                TextAnchor.MiddleLeft);

        /// <summary>
        /// テキスト配置の設定
        /// </summary>
        /// <value>テキスト配置</value>
        public TextAnchor Alignment
        {
            get => (TextAnchor) GetValue(AlignmentProperty);
            set => SetValue(AlignmentProperty, value);
        }

        /// <summary>
        /// <see cref="Color"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="Color"/></value>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(
                nameof(Color),
                typeof(Color),
                typeof(LabelTransformBase),
                Color.black);

        /// <summary>
        /// テキストカラーの設定
        /// </summary>
        /// <value>テキストカラー</value>
        public Color Color
        {
            get => (Color) GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        /// <summary>
        /// Keeping the key private means only this class can write FontSize; the OneWayToSource
        /// default mode makes bindings push the computed value out to their source instead of
        /// reading it in.
        /// </summary>
        private static readonly BindablePropertyKey
            s_fontSizePropertyKey =
                BindableProperty.CreateReadOnly(
                    nameof(FontSize),
                    typeof(float),
                    typeof(LabelTransformBase),
                    0f,
                    BindingMode.OneWayToSource);

        /// <summary>
        /// <see cref="FontSize"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="FontSize"/></value>
        public static readonly BindableProperty FontSizeProperty = s_fontSizePropertyKey.BindableProperty;

        /// <summary>
        /// 可変のFontSize
        /// </summary>
        /// <value>可変のFontSize</value>
        public float FontSize
        {
            // There is no setter; the value changes only when Update calls SetValue with the
            // private key, and is 0 before the first Update.
            get => (float) GetValue(FontSizeProperty);
        }

        /// <summary>
        /// Same read-only pattern as the font size key, holding the line height from the typography
        /// table.
        /// </summary>
        private static readonly BindablePropertyKey
            s_lineHeightPropertyKey =
                BindableProperty.CreateReadOnly(
                    nameof(LineHeight),
                    typeof(float),
                    typeof(LabelTransformBase),
                    0f,
                    BindingMode.OneWayToSource);

        /// <summary>
        /// <see cref="LineHeight"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="LineHeight"/></value>
        public static readonly BindableProperty LineHeightProperty = s_lineHeightPropertyKey.BindableProperty;

        /// <summary>
        /// 可変のLineHeight
        /// </summary>
        /// <value>可変のLineHeight</value>
        public float LineHeight
        {
            get => (float) GetValue(LineHeightProperty);
        }

        /// <summary>
        /// Starts as null and stays null until Update runs with a ViewModelBase binding context
        /// whose Resources is not null.
        /// </summary>
        private static readonly BindablePropertyKey
            s_fontPropertyKey =
                BindableProperty.CreateReadOnly(
                    nameof(Font),
                    typeof(Font),
                    typeof(LabelTransformBase),
                    null,
                    BindingMode.OneWayToSource);

        /// <summary>
        /// <see cref="Font"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="Font"/></value>
        public static readonly BindableProperty FontProperty = s_fontPropertyKey.BindableProperty;

        /// <summary>
        /// 可変のFont
        /// </summary>
        /// <value>可変のFont</value>
        public Font Font
        {
            get => (Font) GetValue(FontProperty);
        }

        /// <summary>
        /// <see cref="FlexibleWidth"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="FlexibleWidth"/></value>
        public static readonly BindableProperty FlexibleWidthProperty =
            BindableProperty.Create(
                nameof(FlexibleWidth),
                typeof(int),
                typeof(LabelTransformBase),
                0);

        /// <summary>
        /// パディングを除いた幅
        /// </summary>
        /// <value>パディングを除いた幅</value>
        public int FlexibleWidth
        {
            // Default 0; this class only stores the value.
            get => (int) GetValue(FlexibleWidthProperty);
            set => SetValue(FlexibleWidthProperty, value);
        }

        /// <summary>
        /// <see cref="RaycastTarget"/> プロパティの値を格納するBindableプロパティ
        /// </summary>
        /// <value><see cref="RaycastTarget"/></value>
        public static readonly BindableProperty RaycastTargetProperty =
            BindableProperty.Create(
                nameof(RaycastTarget),
                typeof(bool),
                typeof(LabelTransformBase),
                true);

        /// <summary>
        /// 描画にしか使われない場合 false
        /// </summary>
        /// <value>描画にしか使われない場合 false</value>
        public bool RaycastTarget
        {
            // Default true; this class only stores the value.
            get => (bool) GetValue(RaycastTargetProperty);
            set => SetValue(RaycastTargetProperty, value);
        }

        /// <summary>
        /// Raises the binding context changed event.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            // The base call runs first so that the new binding context is in place before Update
            // reads it.
            base.OnBindingContextChanged();
            // The font comes from the binding context's resources, so a new context must recompute
            // it even though Typography is unchanged.
            Update();
        }

        /// <summary>
        /// Property-changed callback for TypographyProperty; the sender is the element whose
        /// Typography changed, so the cast holds.
        /// </summary>
        private static void OnTypographyChanged(BindableObject sender, object oldValue, object newValue)
        {
            ((LabelTransformBase) sender).Update();
        }

        private void Update()
        {
            // The Typography getter reads the current bindable value, so this lookup already sees
            // the new value when called from OnTypographyChanged.
            var (fontSize, lineHeight, fontWeight) = s_typographies[Typography];

            // Size and line height are written before the binding context checks, so they update
            // even when no font can be chosen.
            SetValue(s_fontSizePropertyKey, fontSize);
            SetValue(s_lineHeightPropertyKey, lineHeight);

            // A non-null context of another type is only logged; execution continues, and since
            // the cast below then gives null, Font keeps its previous value.
            if (!(BindingContext is ViewModelBase) && BindingContext != null)
            {
                Debug.LogError("Should be set ViewModelBase derived class object to BindingContext");
            }

            // A null context, a non-ViewModelBase context or null Resources all skip the font
            // update and leave Font as it was.
            var resources = (BindingContext as ViewModelBase)?.Resources;
            if (resources != null)
            {
                Font font;
                // E.g. CaptionS maps to Regular in the table, so RegularFont is chosen; TitleXXS
                // maps to Bold and gives BoldFont.
                switch (fontWeight)
                {
                    case FontWeight.Regular:
                        font = resources.RegularFont;
                        break;
                    case FontWeight.Bold:
                        font = resources.BoldFont;
                        break;
                    // Reached only by a FontWeight value outside the two named members.
                    default:
                        throw new Exception("There are no font to match given font weight.");
                }

                // The font is stored through the private key, so bindings on FontProperty push it
                // out to their source.
                SetValue(s_fontPropertyKey, font);
            }
        }

        /// <summary>
        /// Called when this instance is awake.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Recomputing on awake covers an element that keeps the default Typography, since the
            // change callback does not run for a default value, and a binding context set before
            // awake.
            Update();
        }
    }
}
