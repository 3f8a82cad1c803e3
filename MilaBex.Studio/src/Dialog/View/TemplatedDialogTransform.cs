using System.Collections;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.Studio.Dialog.View
{
    /// <summary>
    /// Holds the dialogs of the container: one child made from Template per element of Items, bound
    /// to that element, inset from its anchors by the four offsets (the safe area).
    /// </summary>
    public sealed class TemplatedDialogTransform : Mux.Markup.RectTransform
    {
        // Template is the top dialog's, and the provider reports a new dialog before the new Items: a new Template goes
        // with the next Items (the old dialog is not made from it), or at once while none is applied.
        public static readonly BindableProperty ItemsProperty = BindableProperty.Create(
            nameof(Items), typeof(IEnumerable), typeof(TemplatedDialogTransform), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var transform = (TemplatedDialogTransform)bindable;
                transform.ItemsSource = null;
                transform.ItemTemplate = transform.Template;
                transform.ItemsSource = (IEnumerable)newValue;
            });

        public static readonly BindableProperty TemplateProperty = BindableProperty.Create(
            nameof(Template), typeof(DataTemplate), typeof(TemplatedDialogTransform), null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var transform = (TemplatedDialogTransform)bindable;
                if (transform.ItemTemplate == null) transform.ItemTemplate = (DataTemplate)newValue;
            });

        public static readonly BindableProperty OffsetMinXProperty = CreateBindableBodyProperty<float>(
            nameof(OffsetMinX), typeof(TemplatedDialogTransform), (body, value) => body.offsetMin = new Vector2(value, body.offsetMin.y));

        public static readonly BindableProperty OffsetMaxXProperty = CreateBindableBodyProperty<float>(
            nameof(OffsetMaxX), typeof(TemplatedDialogTransform), (body, value) => body.offsetMax = new Vector2(value, body.offsetMax.y));

        public static readonly BindableProperty OffsetMinYProperty = CreateBindableBodyProperty<float>(
            nameof(OffsetMinY), typeof(TemplatedDialogTransform), (body, value) => body.offsetMin = new Vector2(body.offsetMin.x, value));

        public static readonly BindableProperty OffsetMaxYProperty = CreateBindableBodyProperty<float>(
            nameof(OffsetMaxY), typeof(TemplatedDialogTransform), (body, value) => body.offsetMax = new Vector2(body.offsetMax.x, value));

        public IEnumerable Items { get => (IEnumerable)GetValue(ItemsProperty); set => SetValue(ItemsProperty, value); }
        public DataTemplate Template { get => (DataTemplate)GetValue(TemplateProperty); set => SetValue(TemplateProperty, value); }
        public float OffsetMinX { get => (float)GetValue(OffsetMinXProperty); set => SetValue(OffsetMinXProperty, value); }
        public float OffsetMaxX { get => (float)GetValue(OffsetMaxXProperty); set => SetValue(OffsetMaxXProperty, value); }
        public float OffsetMinY { get => (float)GetValue(OffsetMinYProperty); set => SetValue(OffsetMinYProperty, value); }
        public float OffsetMaxY { get => (float)GetValue(OffsetMaxYProperty); set => SetValue(OffsetMaxYProperty, value); }

        /// <summary>The offsets go on after the layout, which would reset them.</summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.offsetMin = new Vector2(OffsetMinX, OffsetMinY);
            Body.offsetMax = new Vector2(OffsetMaxX, OffsetMaxY);
        }
    }
}
