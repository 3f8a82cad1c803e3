// Stands in for Mux's templated collections: items made from a DataTemplate per source element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using UnityEngine;
using Xamarin.Forms;

namespace Mux.Markup
{
    /// <summary>A list edited in ranges, as a source collection reports its changes.</summary>
    public abstract class TemplatableCollectionList<T>
    {
        /// <summary>
        /// Keeps templated items in step with a source: TemplatableCollection rebuilds the list on
        /// a new template or a source with other elements, and turns the source's Add, Remove, Move
        /// and Replace notices into range edits, rebuilding on others. Content comes from the
        /// template or a selector's pick, with the element as binding context; with no template,
        /// elements of the content type are used as they are. TemplatedNodes carries insertions,
        /// moves and removals to the engine on the main thread, adding, awaking, destroying and
        /// reordering nodes while a GameObject is given, and Templated gives it the GameObject it
        /// is added to.
        /// </summary>
        protected abstract IList<T> GetList();

        public virtual void ClearList() => GetList().Clear();

        public abstract void InsertListRange(int index, IEnumerable<T> enumerable);

        public abstract void RemoveListRange(int index, int count);

        public virtual void MoveListRange(int from, int to, int count)
        {
            var list = GetList();
            var moved = list.Skip(from).Take(count).ToArray();
            for (var i = 0; i < count; i++) list.RemoveAt(from);
            for (var i = 0; i < moved.Length; i++) list.Insert(to + i, moved[i]);
        }

        public virtual void ReplaceListRange(int index, int count, IEnumerable<T> enumerable)
        {
            var list = GetList();
            for (var i = 0; i < count; i++) list.RemoveAt(index);
            foreach (var item in enumerable) list.Insert(index++, item);
        }
    }

    /// <summary>The content a template made for one source element.</summary>
    public sealed class TemplatedItem<T>
    {
        public readonly object Source;
        public readonly T Content;

        public TemplatedItem(object source, T content)
        {
            Source = source;
            Content = content;
        }
    }

    /// <summary>
    /// Keeps one templated item per element of a source, following the source's changes, and lets
    /// items be added by hand as a collection.
    /// </summary>
    public abstract class TemplatableCollection<T> : TemplatableCollectionList<TemplatedItem<T>>, ICollection<T>
    {
        protected readonly BindableObject container;
        private IEnumerable _source;
        private DataTemplate _template;

        protected TemplatableCollection(BindableObject container) => this.container = container;

        public void ChangeSource(IEnumerable source)
        {
            if (_source is INotifyCollectionChanged oldSource) oldSource.CollectionChanged -= OnSourceChanged;
            _source = source;
            if (_source is INotifyCollectionChanged newSource) newSource.CollectionChanged += OnSourceChanged;
            // A new source of the elements already shown (a list read again) keeps the items made for them.
            if (_source == null || !GetList().Select(item => item.Source).SequenceEqual(_source.Cast<object>())) Reset();
        }

        public void ChangeTemplate(DataTemplate template)
        {
            _template = template;
            Reset();
        }

        private void Reset()
        {
            ClearList();
            if (_source != null && HasContents) InsertListRange(0, Create(_source));
        }

        // With no template, a source whose elements are contents already (a menu's item objects) gives them as they are.
        private bool HasContents => _template != null || _source is IEnumerable<T>;

        private IEnumerable<TemplatedItem<T>> Create(IEnumerable source)
        {
            var items = new List<TemplatedItem<T>>();
            foreach (var element in source)
            {
                if (_template == null)
                {
                    items.Add(new TemplatedItem<T>(element, (T)element));
                    continue;
                }
                var template = _template is DataTemplateSelector selector ? selector.SelectTemplate(element, container) : _template;
                var content = (T)template.CreateContent();
                if (content is BindableObject bindable) bindable.BindingContext = element;
                if (content is Element child && container is Element parent) child.Parent = parent;
                items.Add(new TemplatedItem<T>(element, content));
            }
            return items;
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!HasContents) return;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    InsertListRange(e.NewStartingIndex < 0 ? Count : e.NewStartingIndex, Create(e.NewItems));
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveListRange(e.OldStartingIndex, e.OldItems.Count);
                    break;
                case NotifyCollectionChangedAction.Move:
                    MoveListRange(e.OldStartingIndex, e.NewStartingIndex, e.OldItems.Count);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    ReplaceListRange(e.OldStartingIndex, e.OldItems.Count, Create(e.NewItems));
                    break;
                default:
                    Reset();
                    break;
            }
        }

        public int Count => GetList().Count;
        public bool IsReadOnly => false;
        public void Add(T item) => InsertListRange(Count, new[] { new TemplatedItem<T>(null, item) });
        public void Clear() => ClearList();
        public bool Contains(T item) => GetList().Any(templated => Equals(templated.Content, item));

        public bool Remove(T item)
        {
            var list = GetList();
            for (var i = 0; i < list.Count; i++)
            {
                if (!Equals(list[i].Content, item)) continue;
                RemoveListRange(i, 1);
                return true;
            }
            return false;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in GetList()) array[arrayIndex++] = item.Content;
        }

        public IEnumerator<T> GetEnumerator() => GetList().Select(item => item.Content).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Nodes made from a template, living on the GameObject that their owner gives.</summary>
    internal sealed class TemplatedNodes : TemplatableCollection<Node>
    {
        private readonly List<TemplatedItem<Node>> _list = new List<TemplatedItem<Node>>();
        private readonly Func<GameObject> _gameObject;

        public TemplatedNodes(BindableObject container, Func<GameObject> gameObject) : base(container) => _gameObject = gameObject;

        protected override IList<TemplatedItem<Node>> GetList() => _list;

        public override void ClearList() => RemoveListRange(0, _list.Count);

        public override void InsertListRange(int index, IEnumerable<TemplatedItem<Node>> enumerable)
        {
            var items = enumerable.ToArray();
            _list.InsertRange(index, items);
            var gameObject = _gameObject();
            if (gameObject == null) return;
            Forms.Context.Send(state =>
            {
                foreach (var item in items) item.Content.AddToInMainThreadInternal(gameObject);
                Order();
                foreach (var item in items) item.Content.AwakeInMainThreadInternal();
            }, null);
        }

        public override void MoveListRange(int from, int to, int count)
        {
            base.MoveListRange(from, to, count);
            if (_gameObject() != null) Forms.Context.Send(state => Order(), null);
        }

        // The items' objects stand in the list's order, from where the first of them stands among their siblings.
        private void Order()
        {
            var parent = _gameObject().transform;
            var objects = _list.Select(item => item.Content.OwnTransform).Where(own => own != null && own.parent == parent).ToArray();
            if (objects.Length == 0) return;
            var start = objects.Min(own => own.GetSiblingIndex());
            for (var i = 0; i < objects.Length; i++) objects[i].SetSiblingIndex(start + i);
        }

        public override void RemoveListRange(int index, int count)
        {
            var removed = _list.GetRange(index, count);
            _list.RemoveRange(index, count);
            if (_gameObject() != null)
                Forms.Context.Send(state => removed.ForEach(item => item.Content.DestroyMuxInMainThreadInternal()), null);
        }

        public void AddAll(GameObject gameObject)
        {
            foreach (var item in _list) item.Content.AddToInMainThreadInternal(gameObject);
        }

        public void AwakeAll() => _list.ForEach(item => item.Content.AwakeInMainThreadInternal());

        public void DestroyAll() => _list.ForEach(item => item.Content.DestroyMuxInMainThreadInternal());
    }

    /// <summary>A node that puts the nodes made from its items on its parent's GameObject.</summary>
    public class Templated : Node
    {
        private readonly TemplatedNodes _items;
        private GameObject _gameObject;

        public Templated() => _items = new TemplatedNodes(this, () => _gameObject);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(Templated), null,
            propertyChanged: (sender, oldValue, newValue) => ((Templated)sender)._items.ChangeSource((IEnumerable)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(Templated), null,
            propertyChanged: (sender, oldValue, newValue) => ((Templated)sender)._items.ChangeTemplate((DataTemplate)newValue));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            _gameObject = gameObject;
            _items.AddAll(gameObject);
        }

        protected override void AwakeInMainThread() => _items.AwakeAll();

        protected override void DestroyMuxInMainThread()
        {
            _items.DestroyAll();
            _gameObject = null;
        }
    }

    public class Sequence : Templated { }

    public class Sibling : Templated { }

    public class Siblings : Templated { }

    /// <summary>The Binding markup extension, for markup whose default namespace is this one.</summary>
    [ContentProperty(nameof(Path))]
    public sealed class BindingExtension : Xamarin.Forms.Xaml.IMarkupExtension<BindingBase>
    {
        public string Path { get; set; } = Xamarin.Forms.Binding.SelfPath;
        public BindingMode Mode { get; set; } = BindingMode.Default;
        public object Source { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public string StringFormat { get; set; }
        public object FallbackValue { get; set; }
        public object TargetNullValue { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider) =>
            new Xamarin.Forms.Binding(Path, Mode, Converter, ConverterParameter, StringFormat, Source)
            {
                FallbackValue = FallbackValue,
                TargetNullValue = TargetNullValue
            };

        object Xamarin.Forms.Xaml.IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    /// <summary>The RelativeSource markup extension, for markup whose default namespace is this one.</summary>
    [ContentProperty(nameof(Mode))]
    public sealed class RelativeSourceExtension : Xamarin.Forms.Xaml.IMarkupExtension<RelativeBindingSource>
    {
        public RelativeBindingSourceMode Mode { get; set; }
        public int AncestorLevel { get; set; } = 1;
        public Type AncestorType { get; set; }

        public RelativeBindingSource ProvideValue(IServiceProvider serviceProvider) =>
            (RelativeBindingSource)((Xamarin.Forms.Xaml.IMarkupExtension)new Xamarin.Forms.Xaml.RelativeSourceExtension { Mode = Mode, AncestorLevel = AncestorLevel, AncestorType = AncestorType }).ProvideValue(serviceProvider);

        object Xamarin.Forms.Xaml.IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
