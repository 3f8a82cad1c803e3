/*
 * Supplies a themed UI palette: ColorSet hands out plain colors and Unity ColorBlock tint sets for
 * a light or a dark scheme, and Colors holds the fixed RGBA constants both schemes draw from. The
 * nested Body takes 41 positional colors, stores them and derives its ColorBlocks from them; Light
 * and Dark each build one Body, and ColorSet keeps both as static instances shared by every
 * ColorSet. Setting Scheme only swaps which Body the public getters read, then raises
 * PropertyChanged with a null name so bound listeners re-read every property.
 */
using UnityEngine;
using UnityEngine.UI;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MilaBex.UI
{
    /// <summary>
    /// Facade over two prebuilt palettes; every public color or block getter reads the current
    /// Body, so one Scheme assignment changes all values at once without copying any of them.
    /// </summary>
    public sealed class ColorSet : INotifyPropertyChanged
    {
        /// <summary>
        /// One immutable palette plus the ColorBlocks derived from it; the constructor is private,
        /// so instances come only from the Light and Dark factories below.
        /// </summary>
        private sealed class Body
        {
            /// <summary>
            /// Unlike the other members this is a writable field and is assigned last in the
            /// constructor; ColorSet only exposes it through a getter, and since ColorBlock is a
            /// struct that getter hands callers a copy.
            /// </summary>
            public ColorBlock ScrollBarColorBlock;
            /// <summary>
            /// Get-only properties are set once in the constructor, so a Body never changes after
            /// creation and can be shared between ColorSet instances.
            /// </summary>
            public Color White { get; }
            public Color Red { get; }
            public Color GrayWhite { get; }
            public Color Gray10 { get; }
            public Color Gray20 { get; }
            public Color Gray30 { get; }
            public Color Gray40 { get; }
            public Color Gray60 { get; }
            public Color Gray80 { get; }
            public Color BlackFade00 { get; }
            public Color BlackFade10 { get; }
            public Color BlackFade20 { get; }
            public Color BlackFade30 { get; }
            public Color BlackFade40 { get; }
            public Color BlackFade60 { get; }
            public Color BlackFade80 { get; }
            public Color WhiteFade10 { get; }
            public Color TextPrimary { get; }
            public Color TextHighEmphasis { get; }
            public Color TextMediumEmphasis { get; }
            public Color TextLowEmphasis { get; }
            public Color TextWhiteLowEmphasis { get; }
            public Color TextWhiteMediumEmphasis { get; }
            public Color TextWhiteHighEmphasis { get; }
            public Color Disabled { get; }
            public Color DialogBackGround { get; }
            public Color CaldatraBlue { get; }
            public Color CaldatraBlueFade40 { get; }
            public Color Blue10 { get; }
            public Color Blue60 { get; }
            public Color Blue70 { get; }
            public Color Blue80 { get; }
            public Color SelectionBackground { get; }
            public Color SelectionForeground { get; }
            public Color Hover { get; }
            public Color Pressing { get; }
            public Color PrimaryHover { get; }
            public Color PrimaryPressing { get; }
            public Color CTALeft { get; }
            public Color CTARight { get; }
            public Color Assertive { get; }
            /// <summary>
            /// ColorBlocks are computed in the constructor from the parameter values, so each block
            /// follows the scheme of the Body it lives in, except where an entry reads a Colors
            /// field directly.
            /// </summary>
            public ColorBlock PrimaryColorBlock { get; }
            public ColorBlock DefaultColorBlock { get; }
            public ColorBlock NoFadeDefaultColorBlock { get; }
            public ColorBlock GrayColorBlock { get; }
            public ColorBlock CTAColorBlock { get; }
            public ColorBlock LayerColorBlock { get; }
            public ColorBlock LayerTextColorBlock { get; }
            public ColorBlock LayerNoteColorBlock { get; }
            public ColorBlock DefaultToggleColorBlock { get; }
            public ColorBlock SelectedToggleColorBlock { get; }
            public ColorBlock AssertiveColorBlock { get; }
            public ColorBlock ContextMenuColorBlock { get; }
            public ColorBlock ToolPickerColorBlock { get; }
            public ColorBlock ExpanderColorBlock { get; }
            public ColorBlock GroupSectionColorBlock { get; }
            public ColorBlock TransparentButtonColorBlock { get; }

            /// <summary>
            /// Parameters are positional and all of type Color, so the compiler cannot catch a
            /// swapped pair; Light and Dark must pass their arguments in exactly this order or
            /// every later slot shifts.
            /// </summary>
            private Body(

                Color white,
                Color red,
                Color grayWhite,
                Color gray10,
                Color gray20,
                Color gray30,
                Color gray40,
                Color gray60,
                Color gray80,
                Color blackFade00,
                Color blackFade10,
                Color blackFade20,
                Color blackFade30,
                Color blackFade40,
                Color blackFade60,
                Color blackFade80,
                Color whiteFade10,
                Color textPrimary,
                Color textHighEmphasis,
                Color textMediumEmphasis,
                Color textLowEmphasis,
                Color textWhiteLowEmphasis,
                Color textWhiteMediumEmphasis,
                Color textWhiteHighEmphasis,
                Color disabled,
                Color dialogBackGround,
                Color caldatraBlue,
                Color caldatraBlueFade40,
                Color blue10,
                Color blue60,
                Color blue70,
                Color blue80,
                Color selectionBackground,
                Color selectionForeground,
                Color hover,
                Color pressing,
                Color primaryHover,
                Color primaryPressing,
                Color ctaLeft,
                Color ctaRight,
                Color assertive
            )
            {
                White = white;
                Red = red;
                GrayWhite = grayWhite;
                Gray10 = gray10;
                Gray20 = gray20;
                Gray30 = gray30;
                Gray40 = gray40;
                Gray60 = gray60;
                Gray80 = gray80;
                BlackFade00 = blackFade00;
                BlackFade10 = blackFade10;
                BlackFade20 = blackFade20;
                BlackFade30 = blackFade30;
                BlackFade40 = blackFade40;
                BlackFade60 = blackFade60;
                BlackFade80 = blackFade80;
                WhiteFade10 = whiteFade10;
                TextPrimary = textPrimary;
                TextHighEmphasis = textHighEmphasis;
                TextMediumEmphasis = textMediumEmphasis;
                TextLowEmphasis = textLowEmphasis;
                TextWhiteLowEmphasis = textWhiteLowEmphasis;
                TextWhiteMediumEmphasis = textWhiteMediumEmphasis;
                TextWhiteHighEmphasis = textWhiteHighEmphasis;
                Disabled = disabled;
                DialogBackGround = dialogBackGround;
                CaldatraBlue = caldatraBlue;
                CaldatraBlueFade40 = caldatraBlueFade40;
                Blue10 = blue10;
                Blue60 = blue60;
                Blue70 = blue70;
                Blue80 = blue80;
                SelectionBackground = selectionBackground;
                SelectionForeground = selectionForeground;
                Hover = hover;
                Pressing = pressing;
                PrimaryHover = primaryHover;
                PrimaryPressing = primaryPressing;
                CTALeft = ctaLeft;
                CTARight = ctaRight;
                Assertive = assertive;

                // colorMultiplier 1 leaves the tints as given, and fadeDuration is in seconds, so
                // this button eases between states over a quarter second; selectedColor equals
                // normalColor, so keyboard selection alone does not change its look.
                PrimaryColorBlock = new ColorBlock()
                {
                    normalColor = caldatraBlue,
                    highlightedColor = primaryHover,
                    pressedColor = primaryPressing,
                    selectedColor = caldatraBlue,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // Hover and press darken by overlaying translucent black in the Light scheme
                // (alpha 0.08, then 0.16); in Dark the same slots hold translucent white, so the
                // button lightens instead. fadeDuration 0 switches tints instantly.
                DefaultColorBlock = new ColorBlock()
                {
                    normalColor = grayWhite,
                    highlightedColor = blackFade20,
                    pressedColor = blackFade30,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                NoFadeDefaultColorBlock = new ColorBlock()
                {
                    normalColor = grayWhite,
                    highlightedColor = blackFade20,
                    pressedColor = blackFade30,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // Every state here is translucent black in Light (0.04 normal, 0.08 hover, 0.32
                // pressed), so the block tints over whatever lies beneath it rather than painting
                // an opaque fill.
                GrayColorBlock = new ColorBlock()
                {
                    normalColor = blackFade10,
                    highlightedColor = blackFade20,
                    pressedColor = blackFade40,
                    selectedColor = blackFade10,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // normalColor and selectedColor read Colors.GrayWhite, not the grayWhite
                // parameter, so they stay opaque white in both schemes, while hover and press
                // follow the scheme: in Dark, gray10 holds Gray80, so hovering goes from white to
                // (51, 51, 51).
                CTAColorBlock = new ColorBlock
                {
                    normalColor = Colors.GrayWhite,
                    highlightedColor = gray10,
                    pressedColor = gray20,
                    selectedColor = Colors.GrayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f
                };
                // disabledColor equals normalColor, so a disabled layer looks the same as an idle
                // one; only hover and press darken it.
                LayerColorBlock = new ColorBlock()
                {
                    normalColor = Colors.GrayWhite,
                    highlightedColor = gray10,
                    pressedColor = gray20,
                    selectedColor = Colors.GrayWhite,
                    disabledColor = Colors.GrayWhite,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // Only the selected state differs, taking the fixed Colors.WhiteFade90 (white at
                // alpha 0.98) in both schemes; every other state uses the medium-emphasis text
                // slot, which in Light is black at alpha 0.64.
                LayerTextColorBlock = new ColorBlock()
                {
                    normalColor = textMediumEmphasis,
                    highlightedColor = textMediumEmphasis,
                    pressedColor = textMediumEmphasis,
                    selectedColor = Colors.WhiteFade90,
                    disabledColor = textMediumEmphasis,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // Same pattern as the layer text block, but the selected state is white at alpha
                // 0.68 (Colors.WhiteFade50), so note text stays dimmer than the name when
                // selected.
                LayerNoteColorBlock = new ColorBlock()
                {
                    normalColor = textMediumEmphasis,
                    highlightedColor = textMediumEmphasis,
                    pressedColor = textMediumEmphasis,
                    selectedColor = Colors.WhiteFade50,
                    disabledColor = textMediumEmphasis,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // Idle, selected and disabled are fully transparent, so the toggle shows no
                // background until hovered (alpha 0.02) or pressed (alpha 0.16) in Light.
                DefaultToggleColorBlock = new ColorBlock()
                {
                    normalColor = new Color(0, 0, 0, 0),
                    highlightedColor = blackFade00,
                    pressedColor = blackFade30,
                    selectedColor = new Color(0, 0, 0, 0),
                    disabledColor = new Color(0, 0, 0, 0),
                    colorMultiplier = 1,
                    fadeDuration = 0.25f,
                };
                // An active toggle is filled with the brand blue and darkens to Blue60 then Blue70
                // on hover and press; fadeDuration 0 makes the state change immediate.
                SelectedToggleColorBlock = new ColorBlock()
                {
                    normalColor = caldatraBlue,
                    highlightedColor = blue60,
                    pressedColor = blue70,
                    selectedColor = new Color(0, 0, 0, 0),
                    disabledColor = new Color(0, 0, 0, 0),
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // All active states read Colors directly rather than the assertive parameter, so
                // they match in both schemes; the red steps darker from (255, 43, 0) to (214, 36,
                // 0) on hover and (173, 29, 0) on press.
                AssertiveColorBlock = new ColorBlock
                {
                    normalColor = Colors.Assertive,
                    highlightedColor = Colors.Assertive1,
                    pressedColor = Colors.Assertive2,
                    selectedColor = Colors.Assertive,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0.25f
                };
                // Hover uses blackFade10 (alpha 0.04 in Light), half the hover strength of
                // DefaultColorBlock, and tints change with no fade.
                ContextMenuColorBlock = new ColorBlock
                {
                    normalColor = grayWhite,
                    highlightedColor = blackFade10,
                    pressedColor = blackFade30,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // fadeDuration is not set; because ColorBlock is a struct, the unset field keeps
                // its zero default, so transitions here are instant. All colors are literals, so
                // this block is identical in both schemes.
                ToolPickerColorBlock = new ColorBlock
                {
                    normalColor = Color.clear,
                    highlightedColor = new Color(0, 0, 0, 0.1f),
                    pressedColor = Color.clear,
                    selectedColor = new Color(0, 0, 0, 0.1f),
                    disabledColor = Color.clear,
                    colorMultiplier = 1
                };
                // Press uses the opaque gray30 slot rather than a translucent fade, so the pressed
                // expander fully covers what lies under it.
                ExpanderColorBlock = new ColorBlock
                {
                    normalColor = grayWhite,
                    highlightedColor = blackFade20,
                    pressedColor = gray30,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // Idle sections use gray10 and turn grayWhite when selected, so a selected section
                // stands out from its unselected neighbours.
                GroupSectionColorBlock = new ColorBlock
                {
                    normalColor = gray10,
                    highlightedColor = blackFade20,
                    pressedColor = gray30,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // normalColor comes from the white slot, which both factories fill with
                // Colors.White, so this block does not change idle color with the scheme.
                TransparentButtonColorBlock = new ColorBlock
                {
                    normalColor = white,
                    highlightedColor = gray20,
                    pressedColor = gray20,
                    selectedColor = grayWhite,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f,
                };
                // Translucent thumb that darkens from alpha 0.16 to 0.32 on hover or press in
                // Light, with no fade.
                ScrollBarColorBlock = new ColorBlock
                {
                    normalColor = blackFade30,
                    highlightedColor = blackFade40,
                    pressedColor = blackFade40,
                    selectedColor = blackFade30,
                    disabledColor = gray30,
                    colorMultiplier = 1,
                    fadeDuration = 0f
                };
            }

            /// <summary>
            /// Feeds Colors into the constructor in parameter order; note that the text-primary
            /// slot receives CaldatraBlue, and the three white-text slots get white at alphas 0.36,
            /// 0.68 and 0.98.
            /// </summary>
            public static Body Light() =>
                new Body(
                    Colors.White,
                    Colors.RedForLight,
                    Colors.GrayWhite,
                    Colors.Gray10,
                    Colors.Gray20,
                    Colors.Gray30,
                    Colors.Gray40,
                    Colors.Gray60,
                    Colors.Gray80,
                    Colors.BlackFade00,
                    Colors.BlackFade10,
                    Colors.BlackFade20,
                    Colors.BlackFade30,
                    Colors.BlackFade40,
                    Colors.BlackFade60,
                    Colors.BlackFade80,
                    Colors.WhiteFade10,
                    Colors.CaldatraBlue,
                    Colors.BlackFade90,
                    Colors.BlackFade60,
                    Colors.BlackFade40,
                    Colors.WhiteFade30,
                    Colors.WhiteFade50,
                    Colors.WhiteFade90,
                    Colors.BlackFade30,
                    Colors.BlackFade40,
                    Colors.CaldatraBlue,
                    Colors.CaldatraBlueFade40,
                    Colors.Blue10,
                    Colors.Blue60,
                    Colors.Blue70,
                    Colors.Blue80,
                    Colors.CaldatraBlue,
                    Colors.GrayWhite,
                    Colors.BlackFade20,
                    Colors.BlackFade30,
                    Colors.Blue60,
                    Colors.Blue70,
                    Colors.CTALeft,
                    Colors.CTARight,
                    Colors.Assertive
                );

            /// <summary>
            /// Mirrors the light palette: the gray ramp is reversed (the gray10 slot gets Gray80,
            /// the gray80 slot gets Gray10), black fades become white fades with the same suffix,
            /// and text emphasis uses white. The last ten arguments match Light exactly.
            /// </summary>
            public static Body Dark() =>
                new Body(
                    Colors.White,
                    Colors.RedForDark,
                    Colors.Gray90,
                    Colors.Gray80,
                    Colors.Gray70,
                    Colors.Gray60,
                    Colors.Gray50,
                    Colors.Gray30,
                    Colors.Gray10,
                    Colors.WhiteFade00,
                    Colors.WhiteFade10,
                    Colors.WhiteFade20,
                    Colors.WhiteFade30,
                    Colors.WhiteFade40,
                    Colors.WhiteFade60,
                    Colors.WhiteFade80,
                    Colors.BlackFade10,
                    Colors.CaldatraBlue,
                    Colors.WhiteFade90,
                    Colors.WhiteFade60,
                    Colors.WhiteFade30,
                    Colors.BlackFade40,
                    Colors.BlackFade60,
                    Colors.BlackFade90,
                    Colors.WhiteFade20,
                    Colors.BlackFade40,
                    Colors.CaldatraBlue,
                    Colors.CaldatraBlueFade40,
                    Colors.Blue80,
                    Colors.Blue60,
                    Colors.Blue70,
                    Colors.Blue10,
                    Colors.CaldatraBlue,
                    Colors.GrayWhite,
                    Colors.BlackFade20,
                    Colors.BlackFade30,
                    Colors.Blue60,
                    Colors.Blue70,
                    Colors.CTALeft,
                    Colors.CTARight,
                    Colors.Assertive
                );
        }

        /// <summary>
        /// Built once per application domain, in textual order, before any ColorSet instance
        /// exists; all instances share these two objects, so a scheme switch allocates nothing.
        /// </summary>
        private static readonly Body s_light = Body.Light();
        private static readonly Body s_dark = Body.Dark();

        /// <summary>
        /// Until Scheme is first assigned, getters return light values no matter what default value
        /// _scheme holds.
        /// </summary>
        private Body _body = s_light;

        private ColorScheme _scheme;
        public ColorScheme Scheme
        {
            get => _scheme;
            // Assigns and notifies on every set, even when the value has not changed.
            set
            {
                // The raw value is stored before validation, so an undefined enum value is still
                // returned by the getter even though the light palette is in use.
                _scheme = value;
                switch (_scheme)
                {
                    case ColorScheme.Light:
                        _body = s_light;
                        break;
                    case ColorScheme.Dark:
                        _body = s_dark;
                        break;
                    default:
                        Debug.LogWarning($"Unknown ColorScheme: {_scheme}. Defaults to {ColorScheme.Light}");
                        _body = s_light;
                        break;
                }
                // Passing null explicitly overrides CallerMemberName; under the
                // INotifyPropertyChanged convention a null name means all properties changed,
                // which fits since every getter now reads a different Body.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Each getter reads _body on every call, so a caller holding a ColorSet sees the new
        /// scheme after a switch without re-subscribing.
        /// </summary>
        public Color White => _body.White;
        public Color Red => _body.Red;
        public Color GrayWhite => _body.GrayWhite;
        public Color Gray10 => _body.Gray10;
        public Color Gray20 => _body.Gray20;
        public Color Gray30 => _body.Gray30;
        public Color Gray40 => _body.Gray40;
        public Color Gray60 => _body.Gray60;
        public Color Gray80 => _body.Gray80;
        public Color BlackFade00 => _body.BlackFade00;
        public Color BlackFade10 => _body.BlackFade10;
        public Color BlackFade20 => _body.BlackFade20;
        public Color BlackFade30 => _body.BlackFade30;
        public Color BlackFade40 => _body.BlackFade40;
        public Color BlackFade60 => _body.BlackFade60;
        public Color BlackFade80 => _body.BlackFade80;
        public Color WhiteFade10 => _body.WhiteFade10;
        public Color TextPrimary => _body.TextPrimary;
        public Color TextHighEmphasis => _body.TextHighEmphasis;
        public Color TextMediumEmphasis => _body.TextMediumEmphasis;
        public Color TextLowEmphasis => _body.TextLowEmphasis;
        public Color TextWhiteLowEmphasis => _body.TextWhiteLowEmphasis;
        public Color TextWhiteMediumEmphasis => _body.TextWhiteMediumEmphasis;
        public Color TextWhiteHighEmphasis => _body.TextWhiteHighEmphasis;
        public Color Disabled => _body.Disabled;
        public Color DialogBackGround => _body.DialogBackGround;
        public Color CaldatraBlue => _body.CaldatraBlue;
        public Color CaldatraBlueFade40 => _body.CaldatraBlueFade40;
        public Color Blue10 => _body.Blue10;
        public Color Blue60 => _body.Blue60;
        public Color Blue70 => _body.Blue70;
        public Color Blue80 => _body.Blue80;
        public Color SelectionBackground => _body.SelectionBackground;
        public Color SelectionForeground => _body.SelectionForeground;
        public Color Hover => _body.Hover;
        public Color Pressing => _body.Pressing;
        public Color PrimaryHover => _body.PrimaryHover;
        public Color PrimaryPressing => _body.PrimaryPressing;
        public Color CTALeft => _body.CTALeft;
        public Color CTARight => _body.CTARight;
        public Color Assertive => _body.Assertive;
        /// <summary>
        /// ColorBlock is a struct, so these getters return a copy; changing fields on the returned
        /// block does not alter the shared palette.
        /// </summary>
        public ColorBlock PrimaryColorBlock => _body.PrimaryColorBlock;
        public ColorBlock DefaultColorBlock => _body.DefaultColorBlock;
        public ColorBlock NoFadeDefaultColorBlock => _body.NoFadeDefaultColorBlock;
        public ColorBlock GrayColorBlock => _body.GrayColorBlock;
        public ColorBlock CTAColorBlock => _body.CTAColorBlock;
        public ColorBlock LayerColorBlock => _body.LayerColorBlock;
        public ColorBlock LayerTextColorBlock => _body.LayerTextColorBlock;
        public ColorBlock LayerNoteColorBlock => _body.LayerNoteColorBlock;
        public ColorBlock DefaultToggleColorBlock => _body.DefaultToggleColorBlock;
        public ColorBlock SelectedToggleColorBlock => _body.SelectedToggleColorBlock;
        public ColorBlock AssertiveColorBlock => _body.AssertiveColorBlock;
        public ColorBlock ContextMenuColorBlock => _body.ContextMenuColorBlock;
        public ColorBlock ToolPickerColorBlock => _body.ToolPickerColorBlock;
        public ColorBlock ExpanderColorBlock => _body.ExpanderColorBlock;
        public ColorBlock GroupSectionColorBlock => _body.GroupSectionColorBlock;
        public ColorBlock TransparentButtonColorBlock => _body.TransparentButtonColorBlock;
        public ColorBlock ScrollBarColorBlock => _body.ScrollBarColorBlock;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Its only call passes null on purpose; called with no argument it would report the
        /// calling member's name instead.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Raw palette constants; Color32 byte channels convert to Unity's 0 to 1 floats, so (0, 150,
    /// 250, 255) becomes about (0, 0.588, 0.980, 1).
    /// </summary>
    public static class Colors
    {
        
        public static readonly Color FieldGray = new Color32(240, 240, 240, 255);

        /// <summary>
        /// The three-argument Color constructor sets alpha to 1, so this is opaque black; GrayWhite
        /// below is opaque white the same way.
        /// </summary>
        public static readonly Color GrayBlack = new Color(0, 0, 0);
        public static readonly Color Gray10 = new Color32(245, 245, 245, 255);
        public static readonly Color Gray20 = new Color32(235, 235, 235, 255);
        public static readonly Color Gray30 = new Color32(214, 214, 214, 255);
        public static readonly Color Gray40 = new Color32(173, 173, 173, 255);
        public static readonly Color Gray50 = new Color32(133, 133, 133, 255);
        public static readonly Color Gray60 = new Color32(92, 92, 92, 255);
        public static readonly Color Gray64 = new Color32(92, 92, 92, 255);
        public static readonly Color Gray70 = new Color32(71, 71, 71, 255);
        public static readonly Color Gray80 = new Color32(51, 51, 51, 255);
        public static readonly Color Gray90 = new Color32(31, 31, 31, 255);
        public static readonly Color GrayWhite = new Color(1, 1, 1);

        public static readonly Color Balanced = new Color32(177, 204, 41, 255);

        public static readonly Color Blue00 = new Color32(233, 245, 254, 255);
        public static readonly Color Blue10 = new Color32(196, 227, 253, 255);
        public static readonly Color Blue60 = new Color32(0, 125, 209, 255);
        public static readonly Color Blue70 = new Color32(0, 102, 171, 255);
        public static readonly Color Blue80 = new Color32(0, 79, 133, 255);
        public static readonly Color CaldatraBlue = new Color32(0, 150, 250, 255);

        public static readonly Color TextPrimary = new Color32(61, 60, 56, 255);
        
        public static readonly Color White = new Color32(255, 255, 255, 255);
        public static readonly Color RedForLight = new Color32(255, 0, 0, 255);
        public static readonly Color RedForDark = new Color32(255, 45, 45, 255);

        public static readonly Color Assertive = new Color32(255, 43, 0, 255);
        public static readonly Color Assertive1 = new Color32(214, 36, 0, 255);
        public static readonly Color Assertive2 = new Color32(173, 29, 0, 255);
        public static readonly Color Assertive2Mobile = new Color32(251, 234, 231, 255);

        public static readonly Color CTALeft = new Color32(209, 255, 26, 255);
        public static readonly Color CTARight = new Color32(26, 209, 255, 255);

        /// <summary>
        /// Alpha 60 of 255 is about 0.235 after conversion.
        /// </summary>
        public static readonly Color DropShadow = new Color32(0, 0, 0, 60);
        /// <summary>
        /// The numeric suffix is not the alpha percent: BlackFade20 is alpha 0.08 and BlackFade40
        /// is 0.32, so compare actual values when choosing a fade.
        /// </summary>
        public static readonly Color BlackFade00 = new Color(0, 0, 0, 0.02f);
        public static readonly Color BlackFade10 = new Color(0, 0, 0, 0.04f);
        public static readonly Color BlackFade20 = new Color(0, 0, 0, 0.08f);
        public static readonly Color BlackFade40 = new Color(0, 0, 0, 0.32f);
        public static readonly Color BlackFade80 = new Color(0, 0, 0, 0.8f);
        public static readonly Color BlackFade90 = new Color(0, 0, 0, 0.88f);

        public static readonly Color TextHighEmphasis = new Color(0, 0, 0, 0.88f);
        public static readonly Color TextMediumEmphasis = new Color(0, 0, 0, 0.64f);
        public static readonly Color TextLowEmphasis = new Color(0, 0, 0, 0.32f);
        public static readonly Color TextLightDisabled = new Color(0, 0, 0, 0.16f);

        /// <summary>
        /// White fades follow the same rule; WhiteFade00 already has alpha 0.12 and WhiteFade80 has
        /// 0.96.
        /// </summary>
        public static readonly Color WhiteFade00 = new Color(1, 1, 1, 0.12f);
        public static readonly Color WhiteFade10 = new Color(1, 1, 1, 0.20f);
        public static readonly Color WhiteFade20 = new Color(1, 1, 1, 0.28f);
        public static readonly Color WhiteFade30 = new Color(1, 1, 1, 0.36f);
        public static readonly Color WhiteFade40 = new Color(1, 1, 1, 0.52f);
        public static readonly Color WhiteFade80 = new Color(1, 1, 1, 0.96f);
        public static readonly Color TextDarkHighEmphasis = new Color(1, 1, 1, 0.98f);
        public static readonly Color TextDarkMediumEmphasis = new Color(1, 1, 1, 0.68f);
        public static readonly Color TextDarkLowEmphasis = new Color(1, 1, 1, 0.36f);
        public static readonly Color TextDarkDisabled = new Color(1, 1, 1, 0.28f);
        public static readonly Color WhiteFade50 = new Color(1, 1, 1, 0.68f);
        public static readonly Color WhiteFade60 = new Color(1, 1, 1, 0.84f);
        public static readonly Color WhiteFade70 = new Color(1, 1, 1, 0.92f);

        public static readonly Color BlackFade60 = new Color(0, 0, 0, 0.64f);

        /// <summary>
        /// Static field initializers run in textual order, so this reads Gray10 only because it is
        /// declared above; the result is about (0.961, 0.961, 0.961) at alpha 0.32.
        /// </summary>
        public static readonly Color Gray10Fade40 = new Color(Gray10.r, Gray10.g, Gray10.b, 0.32f);

        /// <summary>
        /// Like the line above, this must follow CaldatraBlue. It copies that blue's RGB and sets
        /// alpha to 0.32, giving (0, 150, 250) at 32% opacity.
        /// </summary>
        public static readonly Color CaldatraBlueFade40 = new Color(CaldatraBlue.r, CaldatraBlue.g, CaldatraBlue.b, 0.32f);

        /// <summary>
        /// Black at alpha 0.16; it depends on no other field, so its position in the class does not
        /// affect its value.
        /// </summary>
        public static readonly Color BlackFade30 = new Color(0, 0, 0, 0.16f);

        /// <summary>
        /// White at alpha 0.98, the same value as TextDarkHighEmphasis; ColorSet's selected layer
        /// text and the light text-white-high slot read it.
        /// </summary>
        public static readonly Color WhiteFade90 = new Color(1, 1, 1, 0.98f);
    }
}
