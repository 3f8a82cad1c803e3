/*
 * List view for preset color selections that exposes a read-only HasColorSelections flag, true
 * when ColorSelections holds at least one item. The flag is computed in the property-changed
 * callback, so it is refreshed when a new collection is assigned, not when the items of the same
 * collection change. Until a collection is assigned it keeps its default of false.
 */
using System.Collections.Generic;
using Mux.Markup;
using MilaBex.Studio.ColorSelection.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.ColorSelection.View
{
    public sealed partial class PresetColorSelectorTransform : RectTransform
    {
        public static readonly BindableProperty ColorSelectionsProperty = BindableProperty.Create(
            nameof(ColorSelections), typeof(IReadOnlyCollection<ColorSelection.ViewModel.ColorSelection>),
            typeof(PresetColorSelectorTransform), propertyChanged: OnColorSelectionsUpdated);

        public IReadOnlyCollection<ColorSelection.ViewModel.ColorSelection> ColorSelections
        {
            get { return (IReadOnlyCollection<ColorSelection.ViewModel.ColorSelection>)GetValue(ColorSelectionsProperty); }
            set { SetValue(ColorSelectionsProperty, value); }
        }

        /// <summary>
        /// The key stays private so only this class can set the flag, while others can still read
        /// or bind to HasColorSelectionsProperty.
        /// </summary>
        private static readonly BindablePropertyKey s_HasColorSelectionsPropertyKey = BindableProperty.CreateReadOnly(
            nameof(HasColorSelections), typeof(bool), typeof(PresetColorSelectorTransform), default(bool));

        public static readonly BindableProperty HasColorSelectionsProperty = s_HasColorSelectionsPropertyKey.BindableProperty;

        public bool HasColorSelections
        {
            get { return (bool)GetValue(HasColorSelectionsProperty); }
        }

        public PresetColorSelectorTransform()
        {
            InitializeComponent();
        }

        private static void OnColorSelectionsUpdated(BindableObject bindable, object oldvalue, object newvalue)
        {
            var transform = (PresetColorSelectorTransform)bindable;
            // A null collection counts as zero, so null or empty gives false and one item gives
            // true.
            transform.SetValue(s_HasColorSelectionsPropertyKey, (transform.ColorSelections?.Count ?? 0) >= 1);
        }
    }
}
