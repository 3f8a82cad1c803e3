/*
 * Exposes a bindable ItemsSource collection for the model-select list. InitializeComponent runs in
 * the constructor to build the view's children.
 */
using System.Collections;
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.StartScreen.View
{
    public partial class ModelSelectItemCollectionTransform : RectTransform
    {
        public ModelSelectItemCollectionTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Typed as non-generic ICollection with a null default, so any collection type can bind to
        /// it and none is present until set.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = 
            BindableProperty.Create(nameof(ItemsSource), typeof(ICollection), typeof(ModelSelectItemCollectionTransform), null);
        public ICollection ItemsSource
        {
            get { return (ICollection) GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }
}
