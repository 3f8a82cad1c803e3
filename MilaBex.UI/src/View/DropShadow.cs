/*
 * Wraps Unity's UI Shadow effect so its colour and offset can be set as bindable markup
 * properties. Each property setter forwards its value to the Shadow body through the lambda given
 * to CreateBindableBodyProperty. AwakeInMainThread copies both current values onto the body again,
 * so values assigned earlier also reach it.
 */
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.UI.View
{
    public class DropShadow : Behaviour<UnityEngine.UI.Shadow>
    {
        /// <summary>
        /// The default is black at 10% alpha.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty EffectColorProperty =
            CreateBindableBodyProperty<Color> ("EffectColor",
                typeof(DropShadow),
                (body, value) => body.effectColor = value,
                new Color (0f, 0f, 0f, 0.1f),
                Xamarin.Forms.BindingMode.OneWay,
                null);
        public Color EffectColor {
            get => (Color)GetValue (EffectColorProperty);
            set => SetValue (EffectColorProperty, value);
        }


        /// <summary>
        /// The default offset is one unit right and one unit down, because y points up in Unity UI.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty EffectDistanceProperty =
            CreateBindableBodyProperty<Vector2> ("EffectDistance",
                typeof(DropShadow),
                (body, value) => body.effectDistance = value,
                new Vector2 (1f, -1f),
                Xamarin.Forms.BindingMode.OneWay,
                null);
        public Vector2 EffectDistance {
            get => (Vector2)GetValue (EffectDistanceProperty);
            set => SetValue (EffectDistanceProperty, value);
        }


        protected override void AwakeInMainThread ()
        {
            base.AwakeInMainThread ();
            Body.effectColor = EffectColor;
            Body.effectDistance = EffectDistance;
        }
    }
}
