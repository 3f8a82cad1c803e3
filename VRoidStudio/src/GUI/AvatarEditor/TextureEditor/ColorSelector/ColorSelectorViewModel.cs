/*
 * Keeps one ColorSelectorModel as the color state behind a color picker and turns each edit into
 * the bindable values the view needs. Each entry point first writes the model: the hex text, hue,
 * the three RGB sliders, a screen color and SetSaturationValue. It then rebuilds the derived state
 * (the preview color and hex string, the hue strip and slider gradient vertices, and
 * property-change notifications) and finally raises Updated with the model. The entry points
 * differ in what they refresh: the hex setter keeps the typed text instead of reformatting it, and
 * each RGB slider re-notifies only its own slider.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    /// <summary>
    /// 色選択 ビューモデル
    /// </summary>
    /// <remarks>
    /// Sliderへのバインディング用に Value を プロパティにしているが、Value同士、それぞれの色値は排他的なため、
    /// Value を普通に更新することは許されていない。
    /// よって、該当プロパティ定義側でvoidを返す仕様の関数でラップし、setterはpublicに公開しない。
    /// </remarks>
    public class ColorSelectorViewModel : BindableViewModel
    {
        /// <summary>
        /// Signature of Updated; handlers receive the model after the derived values have been
        /// rebuilt.
        /// </summary>
        public delegate void OnUpdateHandler(ColorSelectorModel model);

        /// <summary>
        /// The color itself. R, G and B are read here on a 0–255 scale: they are divided by 255f
        /// for Unity colors and parsed from two hex digits. H, S and V are read straight from it.
        /// </summary>
        private ColorSelectorModel model = new ColorSelectorModel();

        /// <summary>
        /// Cached Unity color of the model, reassigned only by UpdatePreviewColor.
        /// </summary>
        private Color previewColor = Color.black;
        /// <summary>
        /// Text of the hex field; it holds either the formatted color or the user's raw, possibly
        /// invalid, input.
        /// </summary>
        private string previewColorHex = "000000";

        public Color PreviewColor => previewColor;

        /// <summary>
        /// 16進数表記
        /// </summary>
        /// <remarks>
        /// setterを用いた場合でも、Updatedイベントが発火することに注意。
        /// 入力が正しそうに見えるのに、はじかれてしまう場合はUpdatedイベントを更新してしまっている可能性が高い。
        /// 単に表示を更新したい場合は、フラグ管理で対応してください。
        /// </remarks>
        public string PreviewColorHex
        {
            get
            {
                return previewColorHex;
            }

            // 16進数入力欄にフォーカスが当たっている時に入力が正しくても
            // setterを通して代入するとフォーカスが切り替わるバグがあるので、HSV更新処理を行う際は事前にフォーカスを解除しておくこと

            set
            {
                // Equal text returns early, so assigning the same string changes nothing and fires
                // nothing.
                if (previewColorHex == value)
                {
                    return;
                }

                // Stored before validation, so partial input such as "#1A2" stays in the field
                // while typing.
                previewColorHex = value;

                // 16進数表記が正式なものかどうかチェック

                if (!hexColorRegex.IsMatch(value))
                {
                    // Invalid text is echoed to the view but leaves the model untouched and
                    // Updated unraised.
                    OnPropertyChanged(nameof(PreviewColorHex));
                    return;
                }

                // ColorSelectorModel更新

                string newColorCode = value.Replace("#", "");
                // Example: "#1A2B3C" loses its '#' and splits into 1A, 2B and 3C, giving R=26,
                // G=43, B=60. The regex guarantees six hex digits, so the Substring and Parse
                // calls always have valid input.
                model.SetR(int.Parse(newColorCode.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                model.SetG(int.Parse(newColorCode.Substring(2, 2), System.Globalization.NumberStyles.HexNumber));
                model.SetB(int.Parse(newColorCode.Substring(4, 2), System.Globalization.NumberStyles.HexNumber));

                // UpdatePreviewColorHex is left out here, so the hex text keeps what was typed,
                // including any '#', instead of being reformatted.
                UpdateCurrentHueValue();
                UpdatePreviewColor();
                OnPropertyChanged(nameof(Saturation));
                OnPropertyChanged(nameof(Value));
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                UpdateSlider();

                // Observers get the new model before the final hex notification is raised.
                Updated?.Invoke(model);
                OnPropertyChanged(nameof(PreviewColorHex));
            }
        }

        /// <summary>
        /// Four corners of the hue strip quad. The x=1 corners at indices 0 and 1 carry the vivid
        /// hue, and the x=0 corners are white; UpdateCurrentHueVividColor replaces only the first
        /// two entries.
        /// </summary>
        public readonly ObservableCollection<UIVertex> huePreviewVerts = new ObservableCollection<UIVertex>{
            new UIVertex { // HSV機構と見た目が一致するように上下を反転して並べておくこと
                color = new Color(1, 0, 0),
                position = new Vector3(1, 0, 0)
            },
            new UIVertex {
                color = new Color(1, 0, 0),
                position = new Vector3(1, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(0, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(0, 0, 0)
            }
        };

        #region sliderVerts

        /// <summary>
        /// Gradient quads behind the R, G and B sliders, with corners in the order bottom-left,
        /// top-left, top-right, bottom-right. UpdateSliderBackgroundColor rewrites all four entries
        /// of each.
        /// </summary>
        private readonly ObservableCollection<UIVertex> sliderRVerts = new ObservableCollection<UIVertex>{
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 0, 0)
            },
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 0, 0)
            }
        };

        private readonly ObservableCollection<UIVertex> sliderGVerts = new ObservableCollection<UIVertex>{
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 0, 0)
            },
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 0, 0)
            }
        };

        private readonly ObservableCollection<UIVertex> sliderBVerts = new ObservableCollection<UIVertex>{
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 0, 0)
            },
            new UIVertex {
                color = Color.black,
                position = new Vector3(0, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 1, 0)
            },
            new UIVertex {
                color = Color.white,
                position = new Vector3(1, 0, 0)
            }
        };

        #endregion

        /// <summary>
        /// Read-only view of huePreviewVerts for binding; replacements in the underlying collection
        /// show through and raise change events.
        /// </summary>
        public ReadOnlyObservableCollection<UIVertex> HuePreviewVerts { get; }

        /// <summary>
        /// Unlike the RGB setters, this has no equality check, so assigning the current hue still
        /// refreshes everything and raises Updated. Saturation and Value are not re-notified here.
        /// </summary>
        public float CurrentHueValue
        {
            get => model.H;
            set
            {
                model.SetH(value);

                UpdateCurrentHueValue();
                UpdatePreviewColor();
                UpdatePreviewColorHex();
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                UpdateSlider();

                Updated?.Invoke(model);
            }
        }

        public ReadOnlyObservableCollection<UIVertex> SliderRVerts { get; }
        public ReadOnlyObservableCollection<UIVertex> SliderGVerts { get; }
        public ReadOnlyObservableCollection<UIVertex> SliderBVerts { get; }

        public float SliderRValue
        {
            get => model.R;
            set
            {
                // An equal value returns without touching the model, notifications or Updated.
                if (model.R == value)
                {
                    return;
                }

                model.SetR(value);

                // Hue, saturation, value and the hex text are all re-notified, because an R change
                // can move them. Only SliderRValue itself is re-notified among the sliders, since
                // G and B are unchanged.
                UpdateCurrentHueValue();
                UpdatePreviewColor();
                UpdatePreviewColorHex();
                OnPropertyChanged(nameof(Saturation));
                OnPropertyChanged(nameof(Value));
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                OnPropertyChanged(nameof(SliderRValue));

                Updated?.Invoke(model);
            }
        }

        public float SliderGValue
        {
            get => model.G;
            set
            {
                if (model.G == value)
                {
                    return;
                }

                model.SetG(value);

                UpdateCurrentHueValue();
                UpdatePreviewColor();
                UpdatePreviewColorHex();
                OnPropertyChanged(nameof(Saturation));
                OnPropertyChanged(nameof(Value));
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                OnPropertyChanged(nameof(SliderGValue));

                Updated?.Invoke(model);
            }
        }

        public float SliderBValue
        {
            get => model.B;
            set
            {
                if (model.B == value)
                {
                    return;
                }

                model.SetB(value);

                UpdateCurrentHueValue();
                UpdatePreviewColor();
                UpdatePreviewColorHex();
                OnPropertyChanged(nameof(Saturation));
                OnPropertyChanged(nameof(Value));
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                OnPropertyChanged(nameof(SliderBValue));

                Updated?.Invoke(model);
            }
        }

        public ScreenColor CurrentScreenColor
        {
            // A ScreenColor is built from the model on every read, and the setter compares against
            // this freshly built value.
            get => ScreenColor.FromRgb(model.R, model.G, model.B);

            set
            {
                // A color matching the current one changes nothing and raises no events.
                if (CurrentScreenColor == value)
                {
                    return;
                }

                // All three channels are written before any refresh, so the derived values are
                // computed from the complete new color.
                model.SetR(value.R);
                model.SetG(value.G);
                model.SetB(value.B);

                // This is the one entry point that runs every refresh step, since hue, RGB,
                // saturation and value can all change at once.
                UpdateCurrentHueValue();
                UpdatePreviewColor();
                UpdatePreviewColorHex();
                OnPropertyChanged(nameof(Saturation));
                OnPropertyChanged(nameof(Value));
                UpdateCurrentHueVividColor();
                UpdateSliderBackgroundColor();
                UpdateSlider();
                Updated?.Invoke(model);
            }
        }

        /// <summary>
        /// Read-only views of the model; writes go through SetSaturationValue.
        /// </summary>
        public float Saturation => model.S;
        public float Value => model.V;

        /// <summary>
        /// Raised once per accepted edit, after the model and view state are refreshed. Invalid hex
        /// input and equal RGB, hex or screen-color values do not raise it.
        /// </summary>
        public event OnUpdateHandler Updated;

        public ColorSelectorViewModel()
        {
            // Each wrapper views the same collection that the update methods replace entries in,
            // so bound views follow every replacement.
            HuePreviewVerts = new ReadOnlyObservableCollection<UIVertex>(huePreviewVerts);
            SliderRVerts = new ReadOnlyObservableCollection<UIVertex>(sliderRVerts);
            SliderGVerts = new ReadOnlyObservableCollection<UIVertex>(sliderGVerts);
            SliderBVerts = new ReadOnlyObservableCollection<UIVertex>(sliderBVerts);
        }

        /// <summary>
        /// 彩度と明度の値を同時に更新するSetter
        /// </summary>
        /// <remarks>
        /// 計算の根本はColorSelectorModelの方で行う
        /// </remarks>
        /// <param name="s">彩度</param>
        /// <param name="v">明度</param>
        public void SetSaturationValue(float s, float v)
        {
            // Neither UpdateCurrentHueValue nor UpdateCurrentHueVividColor runs here, so the hue
            // slider and the hue strip keep their state across saturation and value edits.
            model.SetSV(s, v);

            UpdatePreviewColor();
            UpdatePreviewColorHex();
            OnPropertyChanged(nameof(Saturation));
            OnPropertyChanged(nameof(Value));
            UpdateSliderBackgroundColor();
            UpdateSlider();

            Updated?.Invoke(model);
        }

        /// <summary>
        /// <see cref="CurrentHueValue"/> と紐づいているスライダーの値を更新する
        /// </summary>
        private void UpdateCurrentHueValue()
        {
            OnPropertyChanged(nameof(CurrentHueValue));
        }

        /// <summary>
        /// <see cref="PreviewColor"/> の更新
        /// </summary>
        private void UpdatePreviewColor()
        {
            // Example: R=255, G=128, B=0 gives (1, 0.502, 0).
            previewColor = new Color(model.R / 255f, model.G / 255f, model.B / 255f);
            OnPropertyChanged(nameof(PreviewColor));
        }

        /// <summary>
        /// <see cref="PreviewColorHex"/> の更新
        /// </summary>
        private void UpdatePreviewColorHex()
        {
            // Math.Round rounds halves to even: 127.5 becomes 128 but 254.5 becomes 254.
            float outR = (float)Math.Round(model.R);
            float outG = (float)Math.Round(model.G);
            float outB = (float)Math.Round(model.B);

            // byteキャストを明示的に書いておかないと想定外の値になるので注意
            previewColorHex = string.Format("{0:X2}{1:X2}{2:X2}", (byte)outR, (byte)outG, (byte)outB);
            // Assigned to the field, not the property, so the model is not re-parsed and Updated
            // is not raised a second time. The "X2" format is defined for integer types, which is
            // why the values are cast to byte; for example (128, 0, 254) gives "8000FE".
            OnPropertyChanged(nameof(PreviewColorHex));
        }

        /// <summary>
        /// CurrentHueのスライダーに適用される鮮やかな色を更新する
        /// </summary>
        private void UpdateCurrentHueVividColor()
        {
            // スライダーの移動のみなので同じ値を代入させている
            Color vividColor = Color.HSVToRGB(model.H, 1f, 1f);

            // 参照リストを参照している都合上、とりあえず置き換えで対応する
            huePreviewVerts[0] = new UIVertex
            {
                color = vividColor,
                position = new Vector3(1, 0, 0)
            };
            // Only the x=1 edge takes the hue, so H=0 gives pure red (1, 0, 0) there while the x=0
            // corners stay white, producing a white-to-hue gradient. UIVertex is a struct, so
            // whole entries are replaced, and each indexer assignment raises a Replace change on
            // the collection.
            huePreviewVerts[1] = new UIVertex
            {
                color = vividColor,
                position = new Vector3(1, 1, 0)
            };
        }

        /// <summary>
        /// RGBの各スライダーの背景色に適用される鮮やかな色を更新する
        /// </summary>
        private void UpdateSliderBackgroundColor()
        {
            // Unit-square corners in the same order as the initial slider quads.
            Vector3 vert1 = new Vector3(0, 0, 0);
            Vector3 vert2 = new Vector3(0, 1, 0);
            Vector3 vert3 = new Vector3(1, 1, 0);
            Vector3 vert4 = new Vector3(1, 0, 0);

            // Each gradient sweeps its own channel from 0 at x=0 to 1 at x=1 while the other two
            // channels hold the current color. For example, with (255, 128, 0) the G slider runs
            // from (1, 0, 0) to (1, 1, 0) and the B slider from (1, 0.5, 0) to (1, 0.5, 1).
            float r = model.R / 255f;
            float g = model.G / 255f;
            float b = model.B / 255f;

            // 参照リストを参照している都合上、とりあえず置き換えで対応する

            // Red
            sliderRVerts[0] = new UIVertex
            {
                color = new Color(0, g, b),
                position = vert1
            };
            sliderRVerts[1] = new UIVertex
            {
                color = new Color(0, g, b),
                position = vert2
            };
            sliderRVerts[2] = new UIVertex
            {
                color = new Color(1, g, b),
                position = vert3
            };
            sliderRVerts[3] = new UIVertex
            {
                color = new Color(1, g, b),
                position = vert4
            };

            // Green
            sliderGVerts[0] = new UIVertex
            {
                color = new Color(r, 0, b),
                position = vert1
            };
            sliderGVerts[1] = new UIVertex
            {
                color = new Color(r, 0, b),
                position = vert2
            };
            sliderGVerts[2] = new UIVertex
            {
                color = new Color(r, 1, b),
                position = vert3
            };
            sliderGVerts[3] = new UIVertex
            {
                color = new Color(r, 1, b),
                position = vert4
            };
            
            sliderBVerts[0] = new UIVertex
            {
                color = new Color(r, g, 0),
                position = vert1
            };
            sliderBVerts[1] = new UIVertex
            {
                color = new Color(r, g, 0),
                position = vert2
            };
            sliderBVerts[2] = new UIVertex
            {
                color = new Color(r, g, 1),
                position = vert3
            };
            sliderBVerts[3] = new UIVertex
            {
                color = new Color(r, g, 1),
                position = vert4
            };
        }

        /// <summary>
        /// <see cref="SliderRValue"/>、<see cref="SliderGValue"/>、<see cref="SliderBValue"/> と紐づいているスライダーの値を更新する
        /// </summary>
        private void UpdateSlider()
        {
            // Notifies all three sliders; used by the entry points that can change more than one
            // channel.
            OnPropertyChanged(nameof(SliderRValue));
            OnPropertyChanged(nameof(SliderGValue));
            OnPropertyChanged(nameof(SliderBValue));
        }

        /// <summary>
        /// An optional leading '#' followed by exactly six hex digits of either case; "#abc" and
        /// "12345G" do not match.
        /// </summary>
        private static readonly Regex hexColorRegex = new Regex(@"^#?[a-fA-F0-9]{6}$");
    }
}
