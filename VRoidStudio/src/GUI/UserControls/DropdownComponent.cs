/*
 * Binds a Unity dropdown to markup. Value follows the body's selected index both ways, and
 * ItemsSource with ItemTemplate feed an option list whose every edit ends in Refresh. Refresh
 * hands the body a fresh options list. Until the body exists, Refresh only links the options to
 * this component. AddToInMainThread then pushes the options and starts copying selections back
 * into Value.
 */
using System.Collections;
using System.Collections.Generic;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
    /// <summary>
    /// Markup for a UI dropdown whose options are the DropdownOptionData that ItemTemplate makes for
    /// each element of ItemsSource. The body keeps each option's own data, so an option's later
    /// text or image change shows at once.
    /// </summary>
    internal sealed class DropdownComponent : Selectable<UnityEngine.UI.Dropdown>
    {
        /// <summary>
        /// Skips writing a value the body already holds, as when the change came from the body's
        /// own listener added in AddToInMainThread, which sets Value from the body.
        /// </summary>
        public static readonly BindableProperty ValueProperty = CreateBindableBodyProperty<int>(
            nameof(Value), typeof(DropdownComponent), (body, value) => { if (body.value != value) body.value = value; }, 0, BindingMode.TwoWay);

        public static readonly BindableProperty CaptionTextProperty = CreateBindableBodyProperty<UnityEngine.UI.Text>(
            nameof(CaptionText), typeof(DropdownComponent), (body, value) => body.captionText = value);

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(DropdownComponent), null,
            propertyChanged: (sender, oldValue, newValue) => ((DropdownComponent) sender).options.ChangeSource((IEnumerable) newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(
            nameof(ItemTemplate), typeof(DataTemplate), typeof(DropdownComponent), null,
            propertyChanged: (sender, oldValue, newValue) => ((DropdownComponent) sender).options.ChangeTemplate((DataTemplate) newValue));

        private readonly OptionList options;

        /// <summary>
        /// The option list gets this component as its container, which Refresh casts back to
        /// DropdownComponent.
        /// </summary>
        public DropdownComponent() => options = new OptionList(this);

        public int Value { get => (int) GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public UnityEngine.UI.Text CaptionText { get => (UnityEngine.UI.Text) GetValue(CaptionTextProperty); set => SetValue(CaptionTextProperty, value); }
        public IEnumerable ItemsSource { get => (IEnumerable) GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate) GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            // Refresh returns early while Body is null, so options made before this point reach
            // the body only here, after the base call.
            options.Refresh();
            // A choice made in the dropdown itself is copied into Value, so a two-way binding
            // sends it on to its source.
            Body.onValueChanged.AddListener(value => Value = value);
        }

        /// <summary>
        /// Keeps the items in its own list; every edit override below ends in Refresh so the body's
        /// options follow that list.
        /// </summary>
        private sealed class OptionList : TemplatableCollection<DropdownOptionData>
        {
            private readonly List<TemplatedItem<DropdownOptionData>> items = new List<TemplatedItem<DropdownOptionData>>();

            public OptionList(BindableObject container) : base(container) { }

            protected override IList<TemplatedItem<DropdownOptionData>> GetList() => items;

            public override void ClearList()
            {
                base.ClearList();
                Refresh();
            }

            public override void InsertListRange(int index, IEnumerable<TemplatedItem<DropdownOptionData>> enumerable)
            {
                // For example, inserting two items at 1 into [A, B] gives [A, x, y, B], and
                // Refresh hands the body those four options in that order.
                items.InsertRange(index, enumerable);
                Refresh();
            }

            public override void RemoveListRange(int index, int count)
            {
                items.RemoveRange(index, count);
                Refresh();
            }

            public override void MoveListRange(int from, int to, int count)
            {
                base.MoveListRange(from, to, count);
                Refresh();
            }

            public override void ReplaceListRange(int index, int count, IEnumerable<TemplatedItem<DropdownOptionData>> enumerable)
            {
                base.ReplaceListRange(index, count, enumerable);
                Refresh();
            }

            /// <summary>Hands the body every option's own data and tells each option its dropdown.</summary>
            public void Refresh()
            {
                var dropdown = (DropdownComponent) container;
                // Runs before the null check, so options are linked to their dropdown even before
                // the body exists.
                foreach (var item in items) item.Content.dropdown = dropdown;
                var body = dropdown.Body;
                if (body == null) return;
                // ConvertAll makes a new list on each call, so the body never shares the items
                // list; with no items the body gets an empty options list.
                body.options = items.ConvertAll(item => item.Content.data);
                body.RefreshShownValue();
            }
        }
    }
}
