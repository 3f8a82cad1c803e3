// Stands in for Mux's Transform and RectTransform markup: a node that owns a GameObject and its children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Mux.Markup
{
    /// <summary>
    /// Builds a child GameObject per transform node when it is added: named by Name or the type's
    /// name, on the parent's layer, carrying the component T parented without keeping its world
    /// place, it gets the body properties and then the child nodes and templated items, which awake
    /// after it and go when it is destroyed. Inserting or removing a child while a body exists adds
    /// or destroys that child's objects. RectTransform applies its X and Y layouts per axis, then
    /// any set AnchorMin, AnchorMax or SizeDelta; Sized at size 100, pivot 0.5, position 0 gives
    /// offsets -50 and 50.
    /// </summary>
    public abstract class Transform<T> : Component<T>, IList<Node> where T : UnityEngine.Transform
    {
        private readonly List<Node> _children = new List<Node>();
        private readonly TemplatedNodes _items;

        protected Transform()
        {
            _items = new TemplatedNodes(this, () => Body == null ? null : Body.gameObject);
        }

        public static readonly BindableProperty NameProperty = CreateBindableBodyProperty<string>(
            nameof(Name), typeof(Transform<T>), (body, value) => { if (value != null) body.gameObject.name = value; });

        private static void SetActive(T body, bool value) => body.gameObject.SetActive(value);

        public static readonly BindableProperty IsActiveProperty = CreateBindableBodyProperty<bool>(
            nameof(IsActive), typeof(Transform<T>), SetActive, true);
        public static readonly BindableProperty ActiveSelfProperty = CreateBindableBodyProperty<bool>(
            nameof(ActiveSelf), typeof(Transform<T>), SetActive, true);
        public static readonly BindableProperty activeSelfProperty = CreateBindableBodyProperty<bool>(
            nameof(activeSelf), typeof(Transform<T>), SetActive, true);
        public static readonly BindableProperty IsVisibleProperty = CreateBindableBodyProperty<bool>(
            nameof(IsVisible), typeof(Transform<T>), SetActive, true);

        // Unset (-1), a transform's object keeps the layer that it took from its parent's.
        public static readonly BindableProperty LayerProperty = CreateBindableBodyProperty<int>(
            nameof(Layer), typeof(Transform<T>), (body, value) => { if (value >= 0) body.gameObject.layer = value; }, -1);

        public static readonly BindableProperty LocalPositionProperty = CreateBindableBodyProperty<Vector3>(
            nameof(LocalPosition), typeof(Transform<T>), (body, value) => body.localPosition = value);

        public static readonly BindableProperty LocalRotationProperty = CreateBindableBodyProperty<Quaternion>(
            nameof(LocalRotation), typeof(Transform<T>), (body, value) => body.localRotation = value, Quaternion.identity);

        public static readonly BindableProperty LocalEulerAnglesProperty = CreateBindableBodyProperty<Vector3>(
            nameof(LocalEulerAngles), typeof(Transform<T>), (body, value) => body.localEulerAngles = value);

        public static readonly BindableProperty LocalScaleProperty = CreateBindableBodyProperty<Vector3>(
            nameof(LocalScale), typeof(Transform<T>), (body, value) => body.localScale = value, Vector3.one);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(Transform<T>), null,
            propertyChanged: (sender, oldValue, newValue) => ((Transform<T>)sender)._items.ChangeSource((IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(Transform<T>), null,
            propertyChanged: (sender, oldValue, newValue) => ((Transform<T>)sender)._items.ChangeTemplate((DataTemplate)newValue));

        public string Name { get => (string)GetValue(NameProperty); set => SetValue(NameProperty, value); }
        public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }
        public bool ActiveSelf { get => (bool)GetValue(ActiveSelfProperty); set => SetValue(ActiveSelfProperty, value); }
        public bool activeSelf { get => (bool)GetValue(activeSelfProperty); set => SetValue(activeSelfProperty, value); }
        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public int Layer { get => (int)GetValue(LayerProperty); set => SetValue(LayerProperty, value); }

        [TypeConverter(typeof(Vector3TypeConverter))]
        public Vector3 LocalPosition { get => (Vector3)GetValue(LocalPositionProperty); set => SetValue(LocalPositionProperty, value); }

        public Quaternion LocalRotation { get => (Quaternion)GetValue(LocalRotationProperty); set => SetValue(LocalRotationProperty, value); }

        [TypeConverter(typeof(Vector3TypeConverter))]
        public Vector3 LocalEulerAngles { get => (Vector3)GetValue(LocalEulerAnglesProperty); set => SetValue(LocalEulerAnglesProperty, value); }

        [TypeConverter(typeof(Vector3TypeConverter))]
        public Vector3 LocalScale { get => (Vector3)GetValue(LocalScaleProperty); set => SetValue(LocalScaleProperty, value); }

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        internal override UnityEngine.Transform OwnTransform => Body;

        /// <summary>A new child GameObject under the given one carries this transform and its nodes.</summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            var own = new GameObject(Name ?? GetType().Name) { layer = gameObject.layer };
            T body = own.GetComponent<T>();
            if (body == null) body = own.AddComponent<T>();
            body.SetParent(gameObject.transform, false);
            SetBodyInMainThread(body);
            foreach (var child in _children) child.AddToInMainThreadInternal(own);
            _items.AddAll(own);
        }

        protected override void AwakeInMainThread()
        {
            foreach (var child in _children) child.AwakeInMainThreadInternal();
            _items.AwakeAll();
        }

        protected override void DestroyMuxInMainThread()
        {
            foreach (var child in _children) child.DestroyMuxInMainThreadInternal();
            _items.DestroyAll();
            var body = Body;
            Body = null;
            if (body != null) UnityEngine.Object.Destroy(body.gameObject);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var child in _children) SetInheritedBindingContext(child, BindingContext);
        }

        public Node this[int index]
        {
            get => _children[index];
            set { RemoveAt(index); Insert(index, value); }
        }

        public int Count => _children.Count;
        public bool IsReadOnly => false;

        public void Add(Node item) => Insert(_children.Count, item);

        public void Insert(int index, Node item)
        {
            _children.Insert(index, item);
            item.Parent = this;
            SetInheritedBindingContext(item, BindingContext);
            var body = Body;
            if (body != null)
                Forms.Context.Send(state =>
                {
                    item.AddToInMainThreadInternal(body.gameObject);
                    item.AwakeInMainThreadInternal();
                }, null);
        }

        public bool Remove(Node item)
        {
            if (!_children.Remove(item)) return false;
            if (Body != null) item.Destroy();
            item.Parent = null;
            return true;
        }

        public void RemoveAt(int index) => Remove(_children[index]);

        public void Clear()
        {
            foreach (var child in _children.ToArray()) Remove(child);
        }

        public bool Contains(Node item) => _children.Contains(item);
        public int IndexOf(Node item) => _children.IndexOf(item);
        public void CopyTo(Node[] array, int arrayIndex) => _children.CopyTo(array, arrayIndex);
        public IEnumerator<Node> GetEnumerator() => _children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _children.GetEnumerator();
    }

    public class Transform : Transform<UnityEngine.Transform>
    {
    }

    public class RectTransform : Transform<UnityEngine.RectTransform>
    {
        public static readonly BindableProperty XProperty = BindableProperty.Create(
            nameof(X), typeof(RectTransformLayout), typeof(RectTransform), null,
            propertyChanged: OnLayoutChanged, defaultValueCreator: sender => new Stretch());

        public static readonly BindableProperty YProperty = BindableProperty.Create(
            nameof(Y), typeof(RectTransformLayout), typeof(RectTransform), null,
            propertyChanged: OnLayoutChanged, defaultValueCreator: sender => new Stretch());

        public static readonly BindableProperty AnchorMinProperty = CreateBindableBodyProperty<Vector2?>(
            nameof(AnchorMin), typeof(RectTransform), (body, value) => { if (value.HasValue) body.anchorMin = value.Value; });

        public static readonly BindableProperty AnchorMaxProperty = CreateBindableBodyProperty<Vector2?>(
            nameof(AnchorMax), typeof(RectTransform), (body, value) => { if (value.HasValue) body.anchorMax = value.Value; });

        public static readonly BindableProperty SizeDeltaProperty = CreateBindableBodyProperty<Vector2?>(
            nameof(SizeDelta), typeof(RectTransform), (body, value) => { if (value.HasValue) body.sizeDelta = value.Value; });

        /// <summary>Anchors the point at this fraction of the parent on the X axis.</summary>
        public static readonly BindableProperty AnchorXProperty = CreateBindableBodyProperty<float?>(
            nameof(AnchorX), typeof(RectTransform), (body, value) =>
            {
                if (value.HasValue) body.anchorMin = body.anchorMax = new Vector2(value.Value, body.anchorMin.y);
            });

        public static readonly BindableProperty AnchorYProperty = CreateBindableBodyProperty<float?>(
            nameof(AnchorY), typeof(RectTransform), (body, value) =>
            {
                if (value.HasValue) body.anchorMin = body.anchorMax = new Vector2(body.anchorMin.x, value.Value);
            });

        public RectTransformLayout X { get => (RectTransformLayout)GetValue(XProperty); set => SetValue(XProperty, value); }
        public RectTransformLayout Y { get => (RectTransformLayout)GetValue(YProperty); set => SetValue(YProperty, value); }

        [TypeConverter(typeof(Vector2TypeConverter))]
        public Vector2? AnchorMin { get => (Vector2?)GetValue(AnchorMinProperty); set => SetValue(AnchorMinProperty, value); }
        [TypeConverter(typeof(Vector2TypeConverter))]
        public Vector2? AnchorMax { get => (Vector2?)GetValue(AnchorMaxProperty); set => SetValue(AnchorMaxProperty, value); }
        [TypeConverter(typeof(Vector2TypeConverter))]
        public Vector2? SizeDelta { get => (Vector2?)GetValue(SizeDeltaProperty); set => SetValue(SizeDeltaProperty, value); }
        public float? AnchorX { get => (float?)GetValue(AnchorXProperty); set => SetValue(AnchorXProperty, value); }
        public float? AnchorY { get => (float?)GetValue(AnchorYProperty); set => SetValue(AnchorYProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            ApplyLayout();
        }

        private static void OnLayoutChanged(BindableObject sender, object oldValue, object newValue)
        {
            var transform = (RectTransform)sender;
            if (oldValue is RectTransformLayout oldLayout) oldLayout.PropertyChanged -= transform.OnLayoutPropertyChanged;
            if (newValue is RectTransformLayout newLayout) newLayout.PropertyChanged += transform.OnLayoutPropertyChanged;
            transform.ApplyLayout();
        }

        private void OnLayoutPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) => ApplyLayout();

        private void ApplyLayout()
        {
            var body = Body;
            if (body == null) return;
            Forms.Context.Send(state =>
            {
                X?.Apply(body, 0);
                Y?.Apply(body, 1);
                if (AnchorMin.HasValue) body.anchorMin = AnchorMin.Value;
                if (AnchorMax.HasValue) body.anchorMax = AnchorMax.Value;
                if (SizeDelta.HasValue) body.sizeDelta = SizeDelta.Value;
            }, null);
        }
    }

    /// <summary>How a RectTransform sits on one axis of its parent.</summary>
    public abstract class RectTransformLayout : BindableObject, IMarkupExtension<RectTransformLayout>
    {
        public static readonly BindableProperty AnchorMinProperty = BindableProperty.Create(nameof(AnchorMin), typeof(float), typeof(RectTransformLayout), 0f);
        public static readonly BindableProperty AnchorMaxProperty = BindableProperty.Create(nameof(AnchorMax), typeof(float), typeof(RectTransformLayout), 1f);
        public static readonly BindableProperty PivotProperty = BindableProperty.Create(nameof(Pivot), typeof(float), typeof(RectTransformLayout), 0.5f);

        public float AnchorMin { get => (float)GetValue(AnchorMinProperty); set => SetValue(AnchorMinProperty, value); }
        public float AnchorMax { get => (float)GetValue(AnchorMaxProperty); set => SetValue(AnchorMaxProperty, value); }
        public float Pivot { get => (float)GetValue(PivotProperty); set => SetValue(PivotProperty, value); }

        /// <summary>Both anchors at one point.</summary>
        public float Anchor
        {
            get => AnchorMin;
            set { AnchorMin = value; AnchorMax = value; }
        }

        internal abstract void Apply(UnityEngine.RectTransform body, int axis);

        protected static void Set(UnityEngine.RectTransform body, int axis, float anchorMin, float anchorMax, float pivot, float offsetMin, float offsetMax)
        {
            Vector2 min = body.anchorMin, max = body.anchorMax, piv = body.pivot, oMin = body.offsetMin, oMax = body.offsetMax;
            min[axis] = anchorMin; max[axis] = anchorMax; piv[axis] = pivot;
            body.anchorMin = min; body.anchorMax = max; body.pivot = piv;
            oMin[axis] = offsetMin; oMax[axis] = offsetMax;
            body.offsetMin = oMin; body.offsetMax = oMax;
        }

        public RectTransformLayout ProvideValue(IServiceProvider serviceProvider) => this;
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;
    }

    /// <summary>A fixed size along the axis, placed at the anchor.</summary>
    public class Sized : RectTransformLayout
    {
        public static readonly BindableProperty SizeDeltaProperty = BindableProperty.Create(nameof(SizeDelta), typeof(float), typeof(Sized), 0f);
        public static readonly BindableProperty AnchoredPositionProperty = BindableProperty.Create(nameof(AnchoredPosition), typeof(float), typeof(Sized), 0f);
        public static readonly BindableProperty SizeProperty = SizeDeltaProperty;

        public Sized()
        {
            AnchorMin = 0.5f;
            AnchorMax = 0.5f;
        }

        public float SizeDelta { get => (float)GetValue(SizeDeltaProperty); set => SetValue(SizeDeltaProperty, value); }
        public float Size { get => SizeDelta; set => SizeDelta = value; }
        public float AnchoredPosition { get => (float)GetValue(AnchoredPositionProperty); set => SetValue(AnchoredPositionProperty, value); }

        internal override void Apply(UnityEngine.RectTransform body, int axis)
        {
            var offsetMin = AnchoredPosition - SizeDelta * Pivot;
            Set(body, axis, AnchorMin, AnchorMax, Pivot, offsetMin, offsetMin + SizeDelta);
        }
    }

    /// <summary>Stretched between the anchors, inset from each end.</summary>
    public class Stretch : RectTransformLayout
    {
        public static readonly BindableProperty InsetMinProperty = BindableProperty.Create(nameof(InsetMin), typeof(float), typeof(Stretch), 0f);
        public static readonly BindableProperty InsetMaxProperty = BindableProperty.Create(nameof(InsetMax), typeof(float), typeof(Stretch), 0f);

        public float InsetMin { get => (float)GetValue(InsetMinProperty); set => SetValue(InsetMinProperty, value); }
        public float InsetMax { get => (float)GetValue(InsetMaxProperty); set => SetValue(InsetMaxProperty, value); }
        public float MarginMax { get => InsetMax; set => InsetMax = value; }
        public float OffsetMin { get => InsetMin; set => InsetMin = value; }
        public float OffsetMax { get => -InsetMax; set => InsetMax = -value; }

        internal override void Apply(UnityEngine.RectTransform body, int axis) =>
            Set(body, axis, AnchorMin, AnchorMax, Pivot, InsetMin, -InsetMax);
    }

    public sealed class Vector2TypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var parts = value.Split(',');
            return new Vector2(Parse(parts, 0), Parse(parts, 1));
        }

        internal static float Parse(string[] parts, int index) =>
            float.Parse(parts[Math.Min(index, parts.Length - 1)].Trim(), CultureInfo.InvariantCulture);
    }

    public sealed class Vector3TypeConverter : TypeConverter
    {
        public override object ConvertFromInvariantString(string value)
        {
            var parts = value.Split(',');
            return new Vector3(Vector2TypeConverter.Parse(parts, 0), Vector2TypeConverter.Parse(parts, 1), Vector2TypeConverter.Parse(parts, 2));
        }
    }
}
